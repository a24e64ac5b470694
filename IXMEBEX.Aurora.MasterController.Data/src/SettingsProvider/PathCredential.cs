namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The user name and password of a location: paths below Path use them.
    /// </summary>
    public class PathCredential
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
