/*
 * Two string constants that name signature versions, V2 and V4.
 */
namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    public static class SignatureVersion
    {
        public const string SignatureVersion_V2 = "V2";
        public const string SignatureVersion_V4 = "V4";
    }
}
