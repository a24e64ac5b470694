using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.Principal;
using System.Runtime;

namespace AuroraClientHelper
{
    class Program
    {
        static void Main(string[] args)
        {
            Program program = new Program();
            if (args.Length == 0)
            {
                program.InstallLauncher();
                Console.WriteLine("Press any key to exit");
                Console.ReadKey();
            }
            else if (args.Length == 1)
            {
                if (HELP_STRING.Equals(args[0], StringComparison.OrdinalIgnoreCase))
                {
                    program.PrintHelpInfo();
                }
                else
                {
                    program.RunSwitchLauncher(args[0]);
                    // This line prints after the launch attempt returns, including when that
                    // attempt threw and only printed the exception.
                    Console.WriteLine("Arguments passed is " + args[0]);
                }
            }
            else
            {
                Console.WriteLine("Invalid arguments passed. Only one argument is allowed.");
            }
        }

        private const string PROTOCOL_PREFIX = @"aurora://server/?";
        private const string PORT_PARAM = @"port=";
        private const string AURORA_PORT_PARAM = @"auroraport=";
        private const string FILE_PARAM = @"file=";
        private const string HELP_STRING = @"/?";

        public void PrintHelpInfo()
        {
            Console.WriteLine("Help");
            Console.WriteLine("----");

            Console.WriteLine("Install: Just run this Application in administrator mode without any arguments");

            Console.WriteLine("Launch switch player: Switch player can be launched by running this application with arguments as");
            Console.WriteLine(@"aurora://server/?port=1005&file=%5c%5cMY-DESKTOP-PC%5cE%24%5cvideofiles%5cSAMPLECLIP_02_05_DATA28.MXF");
            Console.WriteLine("---------------------------------------------------------------------------------------");
        }

        public void InstallLauncher()
        {
            try
            {
                Installer installer = new Installer();
                installer.InstallSwitchLauncher();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        public void RunSwitchLauncher(string launchArgument)
        {
            try
            {
                LaunchInfo launchInfo = ParseLaunchInfo(launchArgument);
                SwitchLauncher switchLauncher = new SwitchLauncher(launchInfo);
                switchLauncher.LaunchPlayer();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        public LaunchInfo ParseLaunchInfo(string launchArgument)
        {
            LaunchInfo launchInfo = null;

            if(launchArgument.StartsWith(PROTOCOL_PREFIX))
            {
                string paramsString = launchArgument.Substring(PROTOCOL_PREFIX.Length);
                int ampIndex = paramsString.IndexOf('&');
                if (ampIndex != -1)
                {
                    string[] parameters = paramsString.Split('&');

                    // Split is safe to index twice because an '&' was found, which gives at least
                    // two pieces. Only these first two are checked for blanks; later blank pieces
                    // are just printed as ignored.
                    if (!String.IsNullOrWhiteSpace(parameters[0]) && !String.IsNullOrWhiteSpace(parameters[1]))
                    {
                        string filePath = null;
                        string portNumber = null;

                        // Keys match by prefix and case. A repeated key keeps its last value. Any
                        // other piece, auroraport= included, is only printed.
                        foreach (string parameter in parameters)
                        {
                            if (parameter.StartsWith(PORT_PARAM))
                            {
                                portNumber = parameter.Substring(PORT_PARAM.Length);
                            }
                            else if (parameter.StartsWith(FILE_PARAM))
                            {
                                filePath = parameter.Substring(FILE_PARAM.Length);
                            }
                            else
                            {
                                Console.WriteLine("Argument ignored is " + parameter);
                            }
                        }

                        // A key with an empty value, such as "port=", gives an empty string rather
                        // than null, so it still passes this check.
                        if (filePath != null && portNumber != null)
                        {
                            launchInfo = new LaunchInfo();
                            launchInfo.filePath = filePath;
                            launchInfo.portNo = portNumber;
                        }
                    }
                    else
                    {
                        Console.WriteLine("Argument having error : " + paramsString);
                    }
                }
                else
                {
                    Console.WriteLine("Ampersand not found in argument : " + paramsString);
                }
            }

            return launchInfo;
        }
        
    }
}
