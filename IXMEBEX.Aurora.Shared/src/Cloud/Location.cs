/*
 * String constants for a location; DEFAULT is null rather than a code.
 */
namespace IXMEBEX.Aurora.Shared.Cloud
{
    public static class Location
    {
        public const string DEFAULT = null;
        public const string EU = "EU";
    }
}
