/*
 * Ties the shared credential logic to the CIFS table and hands out one lazily created instance;
 * every query comes from the base class.
 */
namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The stored credentials of CIFS (network share) locations (table tbl_CifsFilePathCredential).
    /// </summary>
    public class CifsFilePathCredentialsProcess : PathCredentialsProcess<CifsFilePathCredential>
    {
        private static CifsFilePathCredentialsProcess instance;

        /// <summary>
        /// The constructor is private, so Instance is the only way to get an object. The table name
        /// passed here goes into every statement the base class builds.
        /// </summary>
        private CifsFilePathCredentialsProcess()
            : base("tbl_CifsFilePathCredential")
        {
        }

        public static CifsFilePathCredentialsProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CifsFilePathCredentialsProcess();
                }
                return instance;
            }
        }
    }
}
