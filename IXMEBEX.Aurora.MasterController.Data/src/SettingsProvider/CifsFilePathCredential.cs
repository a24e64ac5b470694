namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The user name and password of a CIFS (network share) location.
    /// </summary>
    public class CifsFilePathCredential : PathCredential
    {
    }
}
