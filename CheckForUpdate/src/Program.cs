/*
 * Turns license data into a process exit code. It reads the connection string from the registry,
 * lists units through the GetSlaves stored procedure and checks each active unit with VULicense.
 * It returns 0 as soon as one valid license is a trial or has an update expiry not yet passed, and
 * 1 otherwise. Exceptions never escape Main.
 */
using System;
using System.Data;
using MySqlConnector;
using Microsoft.Win32;
using IXMEBEX.Aurora.VULicenseInfo;
using IXMEBEX.Aurora.Shared;


namespace CheckForUpdate
{
    class Program
    {
        private static string GetConnectionString()
        {
            string registryPath = "SOFTWARE\\Obratia\\Aurora\\Settings";
            // OpenSubKey opens the key read-only; the lookup below returns the built-in default
            // when the key is absent or no value is stored.
            RegistryKey subKey = Registry.LocalMachine.OpenSubKey(registryPath);
            string connectionstring = ((subKey == null ? null : subKey.GetValue("ConnectionString")) ?? "server=(local)\\SQLEXPRESS; database=Aurora; User ID=sa; Password=<password>; INTEGRATED SECURITY=TRUE;").ToString();

            return connectionstring;
        }
        static int Main(string[] args)
        {
            // Stays 1 unless a qualifying unit is found; it is also what a caught exception
            // returns, except for the message matched below.
            int returnValue = 1;
            string errorMessage = null;
            MySqlDataReader slaveReader;
            try
            {
                using (MySqlConnection sqlConnection = new MySqlConnection(GetConnectionString()))
                {
                    
                    sqlConnection.Open();

                    MySqlCommand sqlCommand = new MySqlCommand("GetSlaves", sqlConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;

                    slaveReader = sqlCommand.ExecuteReader();
                    while (slaveReader.Read())
                    {
                        LicenseVerificationUnit lv = new LicenseVerificationUnit();
                        // Rows whose Active column is false are skipped without any license check.
                        if (Convert.ToBoolean(slaveReader["Active"]))
                        {
                            lv.PortNumber = Convert.ToInt32(slaveReader["PortNumber"]);
                            lv.HostIP = slaveReader["HostName"] as string;
                            lv.Protocol = slaveReader["ProtocolName"] as string;
                            lv.ServiceName = slaveReader["ServiceName"] as string;

                            // errorMessage is an out parameter, overwritten by each unit.
                            bool licenseValid = VULicense.GetVULicenceInfo(ref lv, out errorMessage);
                            Console.WriteLine("License is valid? " + licenseValid.ToString() + " Updates Expired On: " + lv.UpdatesExpireDate);
                            if (licenseValid)
                            {
                                // For example, a status of "Licensed" with an expiry of yesterday
                                // fails this test and the loop moves on, while any status starting
                                // with "Trial" ends the loop with 0.
                                if (lv.LicenseStatus.StartsWith("Trial") || lv.UpdatesExpireDate >= DateTime.Now)
                                {
                                    returnValue = 0;
                                    break;
                                }
                            }
                         }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only this message maps to exit code 0. Any other exception falls through to
                // return returnValue, which keeps whatever value it held before the failure.
                if (ex.Message.StartsWith("The method 'GetUpdatesExpireDate' was not found on the interface"))
                {
                    return 0;
                }
            }
            return returnValue;
        }
    }
}
