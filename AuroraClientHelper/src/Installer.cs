/*
 * Registers a custom URL scheme under HKEY_CLASSES_ROOT so that links using that scheme start the
 * currently running executable. InstallSwitchLauncher builds the aurora key tree through
 * CreateKeyIfNotExists. It writes the scheme description and the URL Protocol marker only when
 * they are missing, but always rewrites the icon and open command to this executable's path. Any
 * exception raised along the way, including a refused registry write, is caught and printed to the
 * console.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using Microsoft.Win32;

namespace AuroraClientHelper
{
    class Installer
    {
        /// <summary>
        /// Each path is relative to HKEY_CLASSES_ROOT and nests under the one before it, and
        /// InstallSwitchLauncher opens them top down.
        /// </summary>
        private const string AURORA_KEY = @"aurora";
        private const string DEFAULT_ICON_KEY = @"aurora\DefaultIcon";
        private const string SHELL_KEY = @"aurora\shell";
        private const string OPEN_KEY = @"aurora\shell\open";
        private const string COMMAND_KEY = @"aurora\shell\open\command";

        /// <summary>
        /// An empty value name addresses the key's default value.
        /// </summary>
        private const string DEFAULT_NAME = "";
        /// <summary>
        /// Windows treats a key holding a value with this name, even with empty data, as a URL
        /// scheme.
        /// </summary>
        private const string URL_PROTOCOL_NAME = "URL Protocol";

        private const string AURORA_DEFAULT_VALUE = "URL:Aurora Protocol";
        
        public void InstallSwitchLauncher()
        {
            try
            {
                // Path of the assembly that holds Program; icon and command are overwritten with
                // it, so running a copy elsewhere re-points the scheme to that copy.
                string localLocation = Assembly.GetAssembly(typeof(Program)).Location;

                RegistryKey auroraRegKey = CreateKeyIfNotExists(AURORA_KEY);
                // Null when the key could not be reopened for writing; then nothing is written and
                // no message is printed.
                if (auroraRegKey != null)
                {
                    // Written only when absent, so an existing description is kept.
                    SetValueIfNotExists(auroraRegKey, DEFAULT_NAME, AURORA_DEFAULT_VALUE, RegistryValueKind.String);
                    SetValueIfNotExists(auroraRegKey, URL_PROTOCOL_NAME, string.Empty, RegistryValueKind.String);

                    RegistryKey defaultIconKey = CreateKeyIfNotExists(DEFAULT_ICON_KEY);
                    // Quoted so that a path containing spaces stays a single token.
                    string fullLocation = "\"" + localLocation + "\"";
                    ResetValueEvenIfExists(defaultIconKey, DEFAULT_NAME, fullLocation, RegistryValueKind.String);
                        
                    CreateKeyIfNotExists(SHELL_KEY);
                    CreateKeyIfNotExists(OPEN_KEY);
                    RegistryKey commandKey = CreateKeyIfNotExists(COMMAND_KEY);
                    // For example, C:\Tools\x.exe gives "C:\Tools\x.exe" "%1", and Windows
                    // substitutes the full clicked URL for %1.
                    string command = "\"" + localLocation + "\" \"%1\"";
                    ResetValueEvenIfExists(commandKey, DEFAULT_NAME, command, RegistryValueKind.String);

                    Console.WriteLine("Application registeration is success");
                    Console.WriteLine("Path of the exe registered is " + localLocation);
                    Console.WriteLine("If you want to change the location of this executable, Copy this executable to the new location and run again in administrator mode.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        private void ResetValueEvenIfExists(RegistryKey registryKey, string name, object value, RegistryValueKind regKind)
        {
            registryKey.SetValue(name, value, regKind);
        }

        private void SetValueIfNotExists(RegistryKey registryKey, string name, object value, RegistryValueKind regKind)
        {
            // GetValue returns null only when the value is missing, so an existing value is left
            // untouched even if it is empty.
            if(registryKey.GetValue(name) == null)
                registryKey.SetValue(name, value, regKind);
        }

        /// <summary>
        /// Opens the key read-only and creates it only if missing, then closes that handle and
        /// reopens the key with write access, returning the writable handle or null.
        /// </summary>
        private RegistryKey CreateKeyIfNotExists(string keyName)
        {
            RegistryKey registryKey;
            RegistryKey registryKey2 = Registry.ClassesRoot.OpenSubKey(keyName);
            if (registryKey2 == null)
            {
                registryKey2 = Registry.ClassesRoot.CreateSubKey(keyName);
            }

            if (registryKey2 != null)
                registryKey2.Close();

            registryKey = Registry.ClassesRoot.OpenSubKey(keyName, true);
            return registryKey;
        }


    }
}
