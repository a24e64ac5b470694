/*
 * LDAP update preferences, matching LDAPConflictType in names and values.
 */
namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    public enum LDAPUpdateType
    {
        Choose = 0,
        PreferLDAP = 1, 
        PreferInternal = 2
    }
}
