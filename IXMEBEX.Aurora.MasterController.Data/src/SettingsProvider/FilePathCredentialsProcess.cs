/*
 * Ties the shared credential logic to tbl_FilePathCredential and reads its rows as
 * FtpFilePathCredential objects; one instance is made on first use.
 */
namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The stored credentials of FTP locations (table tbl_FilePathCredential).
    /// </summary>
    public class FilePathCredentialsProcess : PathCredentialsProcess<FtpFilePathCredential>
    {
        private static FilePathCredentialsProcess instance;

        private FilePathCredentialsProcess()
            : base("tbl_FilePathCredential")
        {
        }

        public static FilePathCredentialsProcess Instance
        {
            get
            {
                // The null check runs on every read, but only the first read builds the object;
                // later reads return that same one.
                if (instance == null)
                {
                    instance = new FilePathCredentialsProcess();
                }
                return instance;
            }
        }
    }
}
