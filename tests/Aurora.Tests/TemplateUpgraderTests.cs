/*
 * Exercises the template upgrader both as a whole program and through
 * DatabaseHandler.modifydefaultCondition. RunUpgrader calls the upgrader's entry point in-process
 * with command-line arguments, capturing console output and starting from an empty log file, so
 * each test reads only what its own run logged. The database test inserts profiles and a template,
 * runs the upgrade against the test database and reads the rewritten XML back, deleting its rows
 * in a finally block. The other tests cover the usage path, a refused log-on, and merging the old
 * occurrence limits into one limit plus an action.
 */
using System;
using System.IO;
using System.Xml;
using AuroraTemplateUpgrader;
using MySqlConnector;
using Xunit;

namespace Aurora.Tests
{
    public class TemplateUpgraderTests
    {
        private static string RunUpgrader(params string[] args)
        {
            // The log is a singleton that stays open; closing it first lets the file be deleted,
            // so the run starts a fresh one.
            LogFile.Instance.closeLogFile();
            File.Delete(LogFile.FilePath);
            TextWriter original = Console.Out;
            var writer = new StringWriter();
            // Output is captured in a StringWriter and Console.Out is restored in finally even if
            // the entry point throws; args is wrapped once as Main's single string[] parameter.
            Console.SetOut(writer);
            try { typeof(DatabaseHandler).Assembly.EntryPoint.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(original); }
            return writer.ToString();
        }

        private static int AddProfile(MySqlConnection connection, int typeId, string xml)
        {
            // The INSERT and LAST_INSERT_ID run in one command on the same connection, so the id
            // returned is the new row's.
            return Convert.ToInt32(TestDatabase.Scalar(connection, "INSERT INTO tbl_Profile (Name, ProfileTypeId, Xml) VALUES ('upgrader test', @p0, @p1); SELECT LAST_INSERT_ID();", typeId, xml));
        }

        private static XmlDocument ReadProfile(MySqlConnection connection, int id)
        {
            var doc = new XmlDocument();
            doc.LoadXml((string)TestDatabase.Scalar(connection, "SELECT Xml FROM tbl_Profile WHERE Id = @p0", id));
            return doc;
        }

        [Fact]
        public void UpgradesTheProfilesOfATemplateAndLogsIt()
        {
            using (MySqlConnection connection = TestDatabase.Open())
            {
                int defaults = AddProfile(connection, 3,
                    "<Template><Default><TemplateInfoUntilOccurences>10</TemplateInfoUntilOccurences><TemplateWarningUntilOccurences>20</TemplateWarningUntilOccurences>" +
                    "<TemplateErrorUntilOccurences>30</TemplateErrorUntilOccurences><TemplateAbortUntilOccurences>25</TemplateAbortUntilOccurences>" +
                    "<TemplateStopTestAfterOccurences>-1</TemplateStopTestAfterOccurences></Default></Template>");
                int audio = AddProfile(connection, 4, "<Template><Default><AudioLevel>-24</AudioLevel></Default></Template>");
                string limits = "<TestInfoUntilOccurences>-1</TestInfoUntilOccurences><TestWarningUntilOccurences>-1</TestWarningUntilOccurences>" +
                    "<TestErrorUntilOccurences>-1</TestErrorUntilOccurences><TestAbortUntilOccurences>-1</TestAbortUntilOccurences><TestStopTestAfterOccurences>-1</TestStopTestAfterOccurences>";
                int qcTests = AddProfile(connection, 1,
                    "<Template><Test><Setup id=\"3009\">" + limits + "</Setup><Setup id=\"4026\" TransientFilterToLuminance=\"Yes\">" + limits + "</Setup></Test></Template>");
                // The template links the three profiles but no file-read profile, which the log is
                // expected to report as empty.
                int template = Convert.ToInt32(TestDatabase.Scalar(connection, "INSERT INTO tbl_ProfileTemplate (Name, ProfileDefaultId, ProfileAudioReportId, ProfileQcTestsId) VALUES ('upgrader test', @p0, @p1, @p2); SELECT LAST_INSERT_ID();", defaults, audio, qcTests));
                try
                {
                    // Arguments in the usage order: SQL instance, database name, user name,
                    // password.
                    string output = RunUpgrader(TestDatabase.Host, "dbo", "aurora", "aurora");

                    Assert.Contains("Database Updated successfully...", output);
                    XmlNode defaultNode = ReadProfile(connection, defaults).SelectSingleNode("/Template/Default");
                    // In Default, the abort limit 25 replaces the error limit with action 1 and
                    // the abort element is dropped. Here TemplateApplyFilterToLuminance becomes
                    // Yes, where the standalone merge gets No, and setup 4026 loses its
                    // TransientFilterToLuminance attribute.
                    Assert.Equal("25", defaultNode["TemplateErrorUntilOccurences"].InnerText);
                    Assert.Equal("1", defaultNode["TemplateLimitReachedAction"].InnerText);
                    Assert.Null(defaultNode["TemplateAbortUntilOccurences"]);
                    Assert.Equal("Yes", defaultNode["TemplateApplyFilterToLuminance"].InnerText);
                    XmlNode audioNode = ReadProfile(connection, audio).SelectSingleNode("/Template/Default");
                    // The audio profile gains a channel order.
                    Assert.Equal("L R C LFE Ls Rs", audioNode["AudioChannelOrder"].InnerText);
                    XmlDocument tests = ReadProfile(connection, qcTests);
                    // Setup 3009 gains action 0 and a tolerance_bps attribute of 0.
                    Assert.Equal("0", tests.SelectSingleNode("/Template/Test/Setup[@id='3009']/TestLimitReachedAction").InnerText);
                    Assert.Equal("0", tests.SelectSingleNode("/Template/Test/Setup[@id='3009']/@tolerance_bps").Value);
                    Assert.Null(tests.SelectSingleNode("/Template/Test/Setup[@id='4026']/@TransientFilterToLuminance"));
                    string log = File.ReadAllText(LogFile.FilePath);
                    Assert.Contains("Updated Default Conditions Default Xml", log);
                    Assert.Contains("Updated Audio Layout and Reporting Default Xml", log);
                    Assert.Contains("Updated Qc Test Tests Xml", log);
                    Assert.Contains("ProfileFileReadId in database table tbl_ProfileTemplate is empty", log);
                }
                finally
                {
                    // Runs even when an assertion fails, so the shared database keeps no test
                    // rows; the template row is removed before the profiles it points to.
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_ProfileTemplate WHERE Id = @p0", template);
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_Profile WHERE Id IN (@p0, @p1, @p2)", defaults, audio, qcTests);
                }
            }
        }

        [Fact]
        public void WrongArgumentCountTakesTheUsagePath()
        {
            // Two arguments instead of the four the usage asks for.
            string output = RunUpgrader(TestDatabase.Host, "dbo");

            Assert.Contains("Usage: AuroraDatabaseUpgrader.exe <Sql_Instance> <DatabaseName> <UserName> <Password>", output);
            string log = File.ReadAllText(LogFile.FilePath);
            Assert.Contains("Error: Invalid input parameters.", log);
            // The failed argument check must stop the run before any connection is attempted.
            Assert.DoesNotContain("Creating Database connection", log);
        }

        [Fact]
        public void RefusedLogOnIsLoggedAndNothingIsUpgraded()
        {
            // Only the password is wrong; the refused connection must end the run before any
            // upgrade output.
            string output = RunUpgrader(TestDatabase.Host, "dbo", "aurora", "wrong password");

            Assert.DoesNotContain("Upgrading...", output);
            Assert.Contains("Sql connection failed.", File.ReadAllText(LogFile.FilePath));
        }

        [Theory]
        [InlineData("10", "20", "30", "25", "-1", "TemplateErrorUntilOccurences", "25", "1")]
        [InlineData("10", "20", "30", "-1", "15", "TemplateErrorUntilOccurences", "15", "2")]
        [InlineData("-1", "-1", "-1", "0", "-1", "TemplateInfoUntilOccurences", "-1", "0")]
        public void LimitsMergeIntoOneLimitAndItsAction(string info, string warning, string error, string abort, string stop,
            string merged, string mergedValue, string action)
        {
            string xml = "<Template><Default><TemplateInfoUntilOccurences>" + info + "</TemplateInfoUntilOccurences><TemplateWarningUntilOccurences>" + warning +
                "</TemplateWarningUntilOccurences><TemplateErrorUntilOccurences>" + error + "</TemplateErrorUntilOccurences><TemplateAbortUntilOccurences>" + abort +
                "</TemplateAbortUntilOccurences><TemplateStopTestAfterOccurences>" + stop + "</TemplateStopTestAfterOccurences></Default></Template>";

            // The three rows trace as follows: 10/20/30/25/-1 merges to error limit 25 with action
            // 1; 10/20/30/-1/15 gives error limit 15 with action 2; all -1 with abort 0 keeps info
            // -1 with action 0. The xml is rewritten through ref, and true reports that it
            // changed.
            Assert.True(new DatabaseHandler().modifydefaultCondition(ref xml));

            var doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode defaultNode = doc.SelectSingleNode("/Template/Default");
            Assert.Equal(mergedValue, defaultNode[merged].InnerText);
            Assert.Equal(action, defaultNode["TemplateLimitReachedAction"].InnerText);
            // Each merge also removes the stop-after element and adds the luminance filter flag as
            // No.
            Assert.Null(defaultNode["TemplateStopTestAfterOccurences"]);
            Assert.Equal("No", defaultNode["TemplateApplyFilterToLuminance"].InnerText);
        }

        [Fact]
        public void ConvertedDefaultsKeepTheirLimits()
        {
            string xml = "<Template><Default><TemplateErrorUntilOccurences>5</TemplateErrorUntilOccurences><TemplateLimitReachedAction>2</TemplateLimitReachedAction>" +
                "<TemplateApplyFilterToLuminance>Yes</TemplateApplyFilterToLuminance></Default></Template>";
            string stored = xml;

            // XML that already has TemplateLimitReachedAction counts as converted: the method
            // returns false and leaves the text exactly as it was.
            Assert.False(new DatabaseHandler().modifydefaultCondition(ref xml));
            Assert.Equal(stored, xml);
        }
    }
}
