namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The user name and password of an FTP location.
    /// </summary>
    public class FtpFilePathCredential : PathCredential
    {
    }
}
