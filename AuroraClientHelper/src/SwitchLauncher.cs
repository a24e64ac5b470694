/*
 * Starts an external player with a URL that carries a port and a file path, then checks that the
 * player came up. LaunchPlayer gets the executable from GetPlayerPath, which scans versioned class
 * keys in HKEY_CLASSES_ROOT from newest to oldest. It fills the URL template with values passed
 * through EscapeUrlValue and starts the process. WaitForProcess then polls until a process named
 * PLAYER_NAME with the same id appears or the timeout passes. The outcome only reaches the
 * console; nothing is returned to the caller.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Threading;

namespace AuroraClientHelper
{
    class SwitchLauncher
    {
        public const string PLAYER_NAME = "Switch";
        /// <summary>
        /// The search runs from SEARCH_BEGIN_SWITCH_VERSION down to this value inclusive (10 to 4),
        /// so versions above 10 are never found.
        /// </summary>
        private const int MIN_SWITCH_VERSION = 4;
        private const int SEARCH_BEGIN_SWITCH_VERSION = 10;
        private Process process;
        /// <summary>
        /// In seconds, compared against the stopwatch's elapsed seconds.
        /// </summary>
        private const int PROCESS_WAIT_TIMEOUT = 10;
        private LaunchInfo launchInfo;
        private const string switchArgInfo = @"switch://server?port={0}&file={1}";

        public SwitchLauncher(LaunchInfo launchDetails)
        {
            this.launchInfo = launchDetails;
        }

        public void LaunchPlayer()
        {
            string playerPath;
            
            string switchLaunchInfo;

            playerPath = GetPlayerPath();
            switchLaunchInfo = string.Format(switchArgInfo, EscapeUrlValue(launchInfo.portNo), EscapeUrlValue(launchInfo.filePath));

            this.process = Process.Start(playerPath, switchLaunchInfo);

            if (this.process != null)
            {
                int processId = this.process.Id;
                Thread.Sleep(100);
                bool switchStarted = WaitForProcess(processId);
                if (switchStarted)
                {
                    Console.WriteLine("SwitchLauncher::LaunchPlayer() -- Switch is launched successfully");
                }
            }
        }

        private static string EscapeUrlValue(string value)
        {
            // A null passes through, and string.Format renders it as empty text.
            if (value == null)
                return value;

            // Only quote, space and tab are encoded, so the value cannot split the unquoted
            // argument string; characters such as & or % pass unchanged.
            return value.Replace("\"", "%22").Replace(" ", "%20").Replace("\t", "%09");
        }

        private string GetPlayerPath()
        {
            string playerPath = null;
            string switchKeyStr = @"HKEY_CLASSES_ROOT\Telestream.Switch.{0}";

            // Get latest Switch version
            for (int i = SEARCH_BEGIN_SWITCH_VERSION; i >= MIN_SWITCH_VERSION; i--)
            {
                // reference link http://msdn.microsoft.com/en-us/library/microsoft.win32.registry.getvalue.aspx
                playerPath = (string)Registry.GetValue(string.Format(switchKeyStr, i), "FriendlyTypeName", "");

                // The first non-empty value wins, so the newest installed version is used;
                // GetValue yields null for a missing key and "" for a missing value, and this
                // check covers both.
                if (!string.IsNullOrEmpty(playerPath))
                {
                    break;
                }
            }

            if (!string.IsNullOrEmpty(playerPath))
            {
                // Keeps the text before the first comma and strips the leading @, so
                // "@path,-30001" becomes "path"; environment variables in it stay unexpanded.
                string[] charSeparator = playerPath.Split(new char[] { ',' });
                // FriendlyTypeName sample reg value
                // @%systemroot%\system32\hxds.dll,-30001
                playerPath = charSeparator[0].Trim(new char[] { '@' });
                return playerPath;
            }

            // Returned when no version from 10 down to 4 has a FriendlyTypeName.
            return string.Empty;

        }

        private bool WaitForProcess(int processId)
        {
            Console.WriteLine("SwitchLauncher::WaitForProcess() -- Wating for a Switch process");
            Stopwatch processWatch = new Stopwatch();
            processWatch.Start();
            bool processFound = false;

            // Checks about every 100 ms, so roughly 100 checks happen before giving up after 10
            // seconds.
            while (processWatch.Elapsed.Seconds < PROCESS_WAIT_TIMEOUT)
            {
                Process[] processes = Process.GetProcessesByName(SwitchLauncher.PLAYER_NAME);

                if (processes.Length > 0)
                {
                    foreach (Process process in processes)
                    {
                        // Matching the id, not just the name, ignores other running instances of
                        // the player.
                        if (process.Id == processId)
                        {
                            processFound = true;
                            break;
                        }
                    }

                    if (processFound)
                    {
                        Console.WriteLine("SwitchLauncher::WaitForProcess() -- Switch process found");
                        return processFound;
                    }
                }

                Thread.Sleep(100);
            }

            Console.WriteLine("SwitchLauncher::WaitForProcess() -- No Switch process found");
            // Always false here, since a found process returns earlier.
            return processFound;
        }
    }
}
