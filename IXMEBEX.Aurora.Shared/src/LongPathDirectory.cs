using System.Collections.Generic;
using System.IO;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Directory operations for paths that may be longer than the Windows limit. Mono has no
    /// such limit, so each member goes straight to System.IO.
    /// </summary>
    public static class LongPathDirectory
    {
        /// <summary>
        /// Checks whether the directory exists.
        /// </summary>
        /// <param name="path">path of the directory</param>
        public static bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Creates the directory and any missing parent directories.
        /// </summary>
        /// <param name="path">path of the directory</param>
        public static void Create(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Deletes the directory, which must be empty.
        /// </summary>
        /// <param name="path">path of the directory</param>
        public static void Delete(string path)
        {
            Directory.Delete(path);
        }

        /// <summary>
        /// Returns the full paths of the directory's subdirectories.
        /// </summary>
        /// <param name="path">path of the directory</param>
        public static List<string> GetDirectories(string path)
        {
            return new List<string>(Directory.GetDirectories(path));
        }

        /// <summary>
        /// Returns the full paths of the files directly in the directory.
        /// </summary>
        /// <param name="path">path of the directory</param>
        public static List<string> GetFiles(string path)
        {
            return new List<string>(Directory.GetFiles(path));
        }
    }
}
