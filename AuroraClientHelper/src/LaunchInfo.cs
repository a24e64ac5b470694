/*
 * Carries the port and file path that SwitchLauncher escapes into the player's launch URL.
 */
namespace AuroraClientHelper
{
    class LaunchInfo
    {
        public string filePath
        {
            get;
            set;
        }

        public string portNo
        {
            get;
            set;
        }
    }
}
