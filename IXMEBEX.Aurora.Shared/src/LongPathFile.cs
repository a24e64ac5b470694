using System;
using System.IO;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// File operations for paths that may be longer than the Windows limit. Mono has no such
    /// limit, so each member goes straight to System.IO.
    /// </summary>
    public static class LongPathFile
    {
        /// <summary>
        /// Checks whether the file exists.
        /// </summary>
        /// <param name="path">path of the file</param>
        public static bool Exists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Deletes the file. Returns 0 when the file is gone, otherwise the HResult of the
        /// failure; a file that does not exist counts as deleted.
        /// </summary>
        /// <param name="path">path of the file</param>
        public static int Delete(string path)
        {
            try
            {
                File.Delete(path);
                return 0;
            }
            catch (IOException ex)
            {
                return ex.HResult;
            }
            catch (UnauthorizedAccessException ex)
            {
                return ex.HResult;
            }
        }

        /// <summary>
        /// Copies the file to the destination.
        /// </summary>
        /// <param name="sourcePath">file to copy</param>
        /// <param name="destinationPath">path of the copy</param>
        /// <param name="overwrite">whether an existing destination file is replaced</param>
        public static void Copy(string sourcePath, string destinationPath, bool overwrite)
        {
            File.Copy(sourcePath, destinationPath, overwrite);
        }
    }
}
