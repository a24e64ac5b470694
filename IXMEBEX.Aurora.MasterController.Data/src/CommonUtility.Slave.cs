using System.IO;
using IXMEBEX.Aurora.SlaveController.Interfaces;

namespace IXMEBEX.Aurora.MasterController.Data
{
    /// <summary>
    /// Copying a job's report folder from the verification unit that ran it.
    /// </summary>
    public static partial class CommonUtility
    {
        /// <summary>
        /// Copies every file of the unit's report folder remoteBase into the local folder
        /// destination, one file at a time over the unit's remoting interface, keeping the
        /// files' places below the folder.
        /// </summary>
        public static void copyReportFilesFromSlave(string destination, string remoteBase, IVerifier remote)
        {
            string[] files = remote.GetReportFolderFileList(remoteBase);
            if (files == null)
            {
                return;
            }
            foreach (string file in files)
            {
                string relative = file.StartsWith(remoteBase) ? file.Substring(remoteBase.Length) : file;
                string target = Path.Combine(destination, relative.TrimStart('\\', '/').Replace('\\', Path.DirectorySeparatorChar));
                byte[] content;
                remote.GetReportFolderFileContent(file, out content);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.WriteAllBytes(target, content ?? new byte[0]);
            }
        }
    }
}
