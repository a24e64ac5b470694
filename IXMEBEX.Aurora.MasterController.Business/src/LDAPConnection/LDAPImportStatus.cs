/*
 * Outcome of an LDAP import; Successful is zero and the default.
 */
namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    public enum LDAPImportStatus
    {
        Successful = 0,
        Error = 1,
        DecisionRequired = 2
    }
}
