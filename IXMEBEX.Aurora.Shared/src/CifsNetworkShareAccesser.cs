namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Logs on to a CIFS share (\\server\share) with a user name and password. On Windows this is
    /// a network log-on for the process; on Mono/Linux there is no per-process share log-on, so
    /// shares have to be mounted by the system (mount.cifs) and this does nothing.
    /// </summary>
    public static class CifsNetworkShareAccesser
    {
        /// <summary>
        /// Makes the share reachable with the given user. Nothing is done on this platform (see the
        /// class remarks), for local paths as well as shares.
        /// </summary>
        /// <param name="path">share as "server\share"</param>
        /// <param name="userName">user name, optionally "domain\user"</param>
        /// <param name="password">password</param>
        public static void Access(string path, string userName, string password)
        {
        }
    }
}
