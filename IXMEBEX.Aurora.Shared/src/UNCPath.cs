using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Management;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// containes methods related to UNC path
    /// </summary>
    public class UNCPath
    {
        /// <summary>
        /// Gets local path from UNC pat
        /// </summary>
        /// <param name="local">local path</param>
        /// <returns></returns>
        private static string GetUniversalName(string local)
        {
            string unc = string.Empty;

            // An empty string is rejected the same way as null, both with ArgumentNullException.
            if (local == null || local == "")
            {
                unc = string.Empty;
                throw new ArgumentNullException("local");
            }

            // WMI exists only on Windows; elsewhere no share is found for the folder.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Errors.EventLogger.WriteToEventLog("Share look-up for " + local + " skipped: WMI is not available on this platform", "UNCPath", System.Diagnostics.EventLogEntryType.Information, Properties.Resource.EventViewerFolder);
                return unc;
            }

            // from http://www.codeproject.com/KB/cs/connect_network_drive.aspx
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_share WHERE path ='" + local.Replace("\\", "\\\\").Replace("'", "\\'") + "'");
            
            // The query doubles backslashes and escapes quotes because the path sits inside a WQL
            // string literal.
            ManagementObjectCollection shares = searcher.Get();
            
            if (shares.Count > 0)
            {
                // Each match overwrites unc, so if several shares have this path the last one
                // returned is used. A share named Media on machine PC1 gives \\PC1\Media.
                foreach (ManagementObject intent in searcher.Get())
                {
                    unc = intent["Name"] as string;
                    unc = "\\\\" + SystemInformation.ComputerName + "\\" + unc;
                }
            }

            // Empty when no share has exactly this folder as its path.
            return unc;
        }

        /// <summary>
        /// Gets UNC path from local path
        /// </summary>
        /// <param name="path">path of the file</param>
        /// <returns></returns>
        public static string GetUncFromLocal(string path)
        {
            // if a path is already a UNC never mind
            if (path.StartsWith("\\\\"))
            {
                return path;
            }

            // hack to split the path to minus the filename (VIDEO_TS or something else is a file)
            string[] da = path.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            // Null input throws at StartsWith above, before any share look-up.
            string newPath = string.Empty;
            string found = string.Empty;

            // Grows a prefix one segment at a time from the root until a prefix is a shared
            // folder, then appends the remaining segments to that share's UNC path. For example,
            // D:\Media\a.mxf with D:\Media shared as Media gives \\PC1\Media\a.mxf.
            foreach (string s in da)
            {
                if (found != "")
                {
                    found = Path.Combine(found, s);
                }
                else
                {
                    newPath = (newPath == "") ? s : newPath + "\\" + s;
                    found = GetUniversalName(newPath);
                }
            }

            // Empty when no prefix of the path is shared, so callers get an empty string, not the
            // original path.
            return found;
        }

        /// <summary>
        /// Adds extension for each file 
        /// </summary>
        /// <param name="OldPath">old path of the file</param>
        /// <returns></returns>
        public static string GetRenamedPath(string OldPath)
        {
            string NewPath = OldPath;

            // Tries name_1, name_2 and so on until no file exists, with the number placed before
            // the extension. For example, a.mxf becomes a_1.mxf, then a_2.mxf. A name without an
            // extension gets the number at the end.
            int index = 0;
            while (File.Exists(NewPath))
            {
                index++;
                NewPath = OldPath.Substring(0, OldPath.Length - Path.GetExtension(OldPath).Length) + "_" + index.ToString() + Path.GetExtension(OldPath);
            }

            return NewPath;
        }
    }
}
