/*
 * Enum of three calling formats, numbered 0 to 2 in declared order.
 */
namespace IXMEBEX.Aurora.Shared.Cloud
{
    public enum CallingFormat
    {
        PATH, 
        SUBDOMAIN, 
        VANITY
    }
}
