/*
 * Upgrades profile XML stored in a database. It connects using the four command-line arguments,
 * then walks every profile template row and upgrades the default-condition, audio-layout,
 * file-read and QC-test profiles that the row links to. After that pass it upgrades every auto-fix
 * profile, and then any profile of the other four types that no template row linked to. Each step
 * follows the same pattern: fetch the XML by id, run a modify call, and write the XML back only
 * when that call returns true. The four ArrayLists record which ids the template pass has handled,
 * so shared profiles are changed once and the orphan passes can skip them. Progress goes to the
 * LogFile singleton and the console, and the log is closed on every path out of Main.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections;
using System.Data;

namespace AuroraTemplateUpgrader
{
    class Updater
    {
        /// <summary>
        /// Profile type ids passed to ListAllIDs to fetch every profile of one type for the
        /// auto-fix and orphan passes.
        /// </summary>
        public const int qcTestProfileTypeId = 1;
        public const int autoFixProfileTypeId = 2;
        public const int defaultConditionProfileTypeId = 3;
        public const int audioLayoutProfileTypeId = 4;
        public const int fileRadConditionProfileTypeId = 5;

        static void Main(string[] args)
        {
            // Major and minor parts of the executing assembly's version are written to the log and
            // the console so the run records which build did the upgrade.
            int iMajor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
            string sVrsn_Major = iMajor.ToString();
            string sVrsn_Minor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();

            LogFile.Instance.WriteToLogFile("Date and Time : " + System.DateTime.Now);
            
            Console.WriteLine();
            LogFile.Instance.WriteToLogFile("version: " + sVrsn_Major + "." + sVrsn_Minor);
            Console.WriteLine("version : " + sVrsn_Major + "." + sVrsn_Minor);
            Console.WriteLine("Refer README.txt in the same folder of executable for more details to use this tool.");
            // Exactly four arguments are required. On any other count the usage text goes to both
            // console and log, and Main returns before any connection is attempted.
            if (args.Length != 4)
            {
                Console.WriteLine("Upgrade Failed! ");
                Console.WriteLine("Error: Invalid input parameters.");
                Console.WriteLine("Usage: AuroraDatabaseUpgrader.exe <Sql_Instance> <DatabaseName> <UserName> <Password>");
                Console.WriteLine("For more details refer LogFile.txt in the same folder of executable.");

                LogFile.Instance.WriteToLogFile("Upgrade Failed!");
                LogFile.Instance.WriteToLogFile("Error: Invalid input parameters.");
                LogFile.Instance.WriteToLogFile("Usage: AuroraDatabaseUpgrader.exe <Sql_Instance> <DatabaseName> <UserName> <Password>");
                // Closed here because the early return skips the closeLogFile call at the end of
                // Main.
                LogFile.Instance.closeLogFile();

                return;
            }
            
            String sSqlInstance = args[0];
            String sDatabaseName = args[1];
            String sUserName = args[2];
            String sPdbPassword = args[3];

            // Collapses each doubled backslash into one, so an instance passed with an escaped
            // separator (two backslash characters) reaches createConnection with a single
            // separator.
            sSqlInstance = sSqlInstance.Replace("\\\\", "\\");

            DatabaseHandler objHandler = new DatabaseHandler();
            // These lists record ids handled during the template pass. Contains on an ArrayList
            // compares boxed ints with Equals, so matching is by value.
            ArrayList lstDefaultCondition = new ArrayList();
            ArrayList lstFileReadCondition = new ArrayList();
            ArrayList lstAudioLayoutProfile = new ArrayList();
            ArrayList lstQcTests = new ArrayList();
           
            Dictionary<string, string> Qcfunctions = new Dictionary<string, string>();

            try
            {
                bool bSuccess = objHandler.createConnection(sSqlInstance, sDatabaseName, sUserName, sPdbPassword);

                // When createConnection returns false without throwing, the whole upgrade is
                // skipped, nothing more is printed, and control falls through to closing the log.
                if (bSuccess)
                {
                    LogFile.Instance.WriteToLogFile("Database connection created successfully!!");
                    Console.WriteLine("Upgrading...");
                    DataSet result = new DataSet();
                    result = objHandler.ListAllProfileTemplate();
                    // Template columns are read by position: 0 is logged as the default-condition
                    // id, 1 the audio report id, 2 the file-read id and 3 the QC-tests id. Each
                    // must be checked for DBNull before the int unboxing cast.
                    foreach (System.Data.DataRow row in result.Tables[0].Rows)
                    {
                        if (row[result.Tables[0].Columns[0]] == null || row[result.Tables[0].Columns[0]] is DBNull)
                        {
                            LogFile.Instance.WriteToLogFile("ProfileDefaultId in database table tbl_ProfileTemplate is empty");
                        }
                        else
                        {
                            int id = (int)row[result.Tables[0].Columns[0]];
                            var xml = objHandler.GetXml(id.ToString());
                            bool success = false;
                            // The QC-based adjustment sits outside the Contains check. It
                            // therefore runs for every template row that has a QC id, even when
                            // the same default-condition id was already handled by an earlier row,
                            // each time on freshly fetched XML.
                            if (row[result.Tables[0].Columns[3]] != null && !(row[result.Tables[0].Columns[3]] is DBNull))
                            {
                                int qcId = (int)row[result.Tables[0].Columns[3]];
                                var qcXml = objHandler.GetXml(qcId.ToString());
                                success = objHandler.modifydefaultConditionBasedOnQCTests(ref xml, ref qcXml);
                            }
                            bool success1 = false;
                            // The plain default-condition upgrade runs only the first time an id
                            // appears. For example, if rows 1 and 2 both point at id 7, only row 1
                            // calls modifydefaultCondition for it.
                            if (!lstDefaultCondition.Contains(id))
                            {
                                lstDefaultCondition.Add(id);
                                success1 = objHandler.modifydefaultCondition(ref xml);
                            }
                            // The XML is written once if either step changed it. Both steps edit
                            // the same xml through ref, so the second step sees the first step's
                            // edits.
                            if (success1 || success)
                            {
                                objHandler.UpdateXml(id.ToString(), xml);
                                LogFile.Instance.WriteToLogFile("Updated Default Conditions Default Xml");
                            }
                        }

                        if (row[result.Tables[0].Columns[1]] == null || row[result.Tables[0].Columns[1]] is DBNull)
                        {
                            LogFile.Instance.WriteToLogFile("ProfileAudioReportId in database table tbl_ProfileTemplate is empty");
                        }
                        else
                        {
                            int APid = (int)row[result.Tables[0].Columns[1]];
                            if (!lstAudioLayoutProfile.Contains(APid))
                            {
                                lstAudioLayoutProfile.Add(APid);
                                var xml = objHandler.GetXml(APid.ToString());
                                // Unlike the other steps, the audio layout upgrade does not edit
                                // the string through ref. The upgrader takes the XML in its
                                // constructor and exposes the result through ModifiedXml, which is
                                // what gets saved.
                                AudioLayoutUpgrader objAudioLayoutUpgrader = new AudioLayoutUpgrader(xml);
                                bool success = objAudioLayoutUpgrader.ModifyAudioLayout();
                                if (success)
                                {
                                    objHandler.UpdateXml(APid.ToString(), objAudioLayoutUpgrader.ModifiedXml);
                                    LogFile.Instance.WriteToLogFile("Updated Audio Layout and Reporting Default Xml");
                                }
                            }
                        }

                        if (row[result.Tables[0].Columns[2]] == null || row[result.Tables[0].Columns[2]] is DBNull)
                        {
                            LogFile.Instance.WriteToLogFile("ProfileFileReadId in database table tbl_ProfileTemplate is empty");
                        }
                        else
                        {
                            int FRid = (int)row[result.Tables[0].Columns[2]];
                            // The same once-per-id rule as above applies to file-read profiles,
                            // and the ids recorded here are later excluded from the orphan
                            // file-read pass.
                            if (!lstFileReadCondition.Contains(FRid))
                            {
                                lstFileReadCondition.Add(FRid);
                                var xml = objHandler.GetXml(FRid.ToString());
                                bool success = objHandler.modifyreadCondition(ref xml);
                                if (success)
                                {
                                    objHandler.UpdateXml(FRid.ToString(), xml);
                                    LogFile.Instance.WriteToLogFile("Updated File Read Condition Default Xml");
                                }
                            }
                        }

                        if (row[result.Tables[0].Columns[3]] == null || row[result.Tables[0].Columns[3]] is DBNull)
                        {
                            LogFile.Instance.WriteToLogFile("ProfileQcTestsId in database table tbl_ProfileTemplate is empty");
                        }
                        else
                        {
                            int QCid = (int)row[result.Tables[0].Columns[3]];
                            // QC-test profiles are upgraded once per id here. The earlier QC
                            // lookup in this row only read this XML to adjust the default
                            // condition.
                            if (!lstQcTests.Contains(QCid))
                            {
                                lstQcTests.Add(QCid);
                                var xml = objHandler.GetXml(QCid.ToString());
                                bool success = objHandler.modifyQcTest(ref xml);
                                if (success)
                                {
                                    objHandler.UpdateXml(QCid.ToString(), xml);
                                    LogFile.Instance.WriteToLogFile("Updated Qc Test Tests Xml");
                                }
                            }
                        }
                    }

                    
                    // Auto-fix profiles are not linked from template rows, so every id of that
                    // type is processed with no exclusion list.
                    ArrayList lstAutoFix = new ArrayList();
                    lstAutoFix = objHandler.ListAllIDs(autoFixProfileTypeId);
                    foreach(var AFid in lstAutoFix)
                    {
                        var xml = objHandler.GetXml(AFid.ToString());
                        bool success = objHandler.modifyautoFix(ref xml);
                        if (success)
                        {
                            objHandler.UpdateXml(AFid.ToString(), xml);
                            LogFile.Instance.WriteToLogFile("Updated AutoFix Xml");
                        }
                    }

                    ArrayList allDefaultConditionsId = new ArrayList();
                    allDefaultConditionsId = objHandler.ListAllIDs(defaultConditionProfileTypeId);
                    // Except compares the boxed ids with the default equality comparer, so it
                    // matches by value and also drops duplicates. For example, type ids {3, 7, 9}
                    // minus handled {7} yields 3 and 9.
                    var onlyDefaultCondition = allDefaultConditionsId.ToArray().Except(lstDefaultCondition.ToArray());
                    foreach(var DCId in onlyDefaultCondition)
                    {
                        var xml = objHandler.GetXml(DCId.ToString());
                        // Orphans get only the plain default-condition upgrade, because no
                        // template row ties them to a QC-test profile.
                        bool success = objHandler.modifydefaultCondition(ref xml);

                        if (success)
                        {
                            objHandler.UpdateXml(DCId.ToString(), xml);
                            LogFile.Instance.WriteToLogFile("Updated Orphan Default Conditions Default Xml");
                        }
                    }

                    ArrayList allAudioLayoutId = new ArrayList();
                    allAudioLayoutId = objHandler.ListAllIDs(audioLayoutProfileTypeId);
                    var onlyAudioLayout = allAudioLayoutId.ToArray().Except(lstAudioLayoutProfile.ToArray());
                    // The int loop variable unboxes each object from the Except result, so the ids
                    // must be boxed ints for the cast to succeed.
                    foreach(int Id in onlyAudioLayout)
                    {
                        var xml = objHandler.GetXml(Id.ToString());
                        AudioLayoutUpgrader objAudioLayoutUpgrader = new AudioLayoutUpgrader(xml);
                        bool success = objAudioLayoutUpgrader.ModifyAudioLayout();
                        if (success)
                        {
                            objHandler.UpdateXml(Id.ToString(), objAudioLayoutUpgrader.ModifiedXml);
                            LogFile.Instance.WriteToLogFile("Updated Audio Layout and Reporting Default Xml");
                        }
                    }

                    ArrayList allFileReadConditionId = new ArrayList();
                    allFileReadConditionId = objHandler.ListAllIDs(fileRadConditionProfileTypeId);
                    // Same set difference as above, for file-read profiles that no template row
                    // referenced.
                    var onlyFileReadCondition = allFileReadConditionId.ToArray().Except(lstFileReadCondition.ToArray());
                    foreach (int Id in onlyFileReadCondition)
                    {
                        var xml = objHandler.GetXml(Id.ToString());
                        bool success = objHandler.modifyreadCondition(ref xml);
                        if (success)
                        {
                            objHandler.UpdateXml(Id.ToString(), xml);
                            LogFile.Instance.WriteToLogFile("Updated Orphan File Read Condition Default Xml");
                        }
                    }

                    ArrayList allQcTestId = new ArrayList();
                    allQcTestId = objHandler.ListAllIDs(qcTestProfileTypeId);
                    // QC-test profiles not reached through any template row are upgraded here with
                    // the same modifyQcTest call.
                    var onlyQcTest = allQcTestId.ToArray().Except(lstQcTests.ToArray());
                    foreach (int Id in onlyQcTest)
                    {
                        var xml = objHandler.GetXml(Id.ToString());
                        bool success = objHandler.modifyQcTest(ref xml);
                        if (success)
                        {
                            objHandler.UpdateXml(Id.ToString(), xml);
                            LogFile.Instance.WriteToLogFile("Updated Orphan Qc Test Tests Xml");
                        }
                    }

                    // The connection is closed only on the successful path. After an exception,
                    // control goes straight to the catch block.
                    objHandler.closeConnection();
                    LogFile.Instance.WriteToLogFile("Database connection closed successfully!");
                    Console.WriteLine("Database Updated successfully...");
                    Console.WriteLine("For more details refer LogFile.txt in the same folder of executable.");

                }
            }
            catch (Exception exp)
            {
                // Only the exception message is logged and the console shows a generic failure, so
                // any updates already written before the exception stay in the database.
                LogFile.Instance.WriteToLogFile("Error occurred : ");
                LogFile.Instance.WriteToLogFile(exp.Message);
                Console.WriteLine("Upgrade failed!");
                Console.WriteLine("Error occurred.For more details check LogFile.txt in the same folder of the executable.");
            }
            // Runs after both success and caught failure, so the log is closed on every path that
            // reaches the end of Main.
            LogFile.Instance.closeLogFile();
        }

       
    }
   
}
