/*
 * Options for resolving LDAP conflicts; Choose is zero and the default.
 */
namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    public enum LDAPConflictType
    {
        Choose = 0,
        PreferLDAP = 1, 
        PreferInternal = 2
    }
}
