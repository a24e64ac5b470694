using System.Configuration;
using System.IO;
using IXMEBEX.Aurora.Shared.VUDataTransfer;

namespace IXMEBEX.Aurora.SlaveController.Reports
{
    /// <summary>
    /// Keeps the job entries that the slave's registry held (the engine's "Status=", "Errors=",
    /// "Warnings=", ... lines of a job, and "Media &lt;jobId&gt;" with the media path) as one text
    /// file per key, one entry a line, in the folder Status under the WorkingDirectory setting.
    /// </summary>
    public class FileBasedAccess : ICommunicationStrategy
    {
        /// <summary>
        /// The file that holds the entries of the given key; the engine writes its job's status there.
        /// </summary>
        public static string GetFilePath(string key)
        {
            string folder = Path.Combine(ConfigurationManager.AppSettings["WorkingDirectory"], "Status");
            return Path.Combine(folder, key + ".txt");
        }

        /// <summary>
        /// The entries of the key, or null when none are kept.
        /// </summary>
        public string[] Read(string jobid)
        {
            string path = GetFilePath(jobid);
            return File.Exists(path) ? File.ReadAllLines(path) : null;
        }

        /// <summary>
        /// Replaces the entries of the key; a reader sees either the old or the new lines, never a
        /// part or no file.
        /// </summary>
        public bool Write(string jobid, string[] jobDetails)
        {
            string path = GetFilePath(jobid);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path + ".tmp", jobDetails);
            if (File.Exists(path))
            {
                File.Replace(path + ".tmp", path, null);
            }
            else
            {
                File.Move(path + ".tmp", path);
            }
            return true;
        }

        public bool Delete(string jobId)
        {
            File.Delete(GetFilePath(jobId));
            return true;
        }
    }
}
