/*
 * LDAP import scope, with Choose as the zero default.
 */
namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    public enum LDAPImportType
    {
        Choose = 0,
        All = 1
    }
}
