using IXMEBEX.Aurora.LuceneLibrary;
using IXMEBEX.Aurora.Shared;
using ResultAnalytics.Parsers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;

namespace ResultAnalytics
{
    /// <summary>
    /// This class defines custom cancellation token
    /// </summary>
    public class CustomCancellationToken
    {
        /// <summary>
        /// Define cancel static flag
        /// </summary>
        private static bool isCancelled;

        /// <summary>
        /// Define custom cancellation token which takes bool param to set cancel flag
        /// </summary>
        /// <param name="val"></param>
        public CustomCancellationToken(bool val)
        {
            // The flag is static, so every instance shares one cancel state and creating any token
            // resets it for all readers.
            isCancelled = val;
        }

        /// <summary>
        /// Returns true if the cancel flag is set
        /// </summary>
        /// <returns></returns>
        public bool IsCancellationRequested()
        {
            return isCancelled;
        }
    }

    /// <summary>
    /// This class define Report parse cancel event args
    /// </summary>
    public class ReportParseCancelEventArgs : EventArgs
    {
        /// <summary>
        /// Event to cancel parsing
        /// </summary>
        public bool IsCancel { get; set; }
    }

    /// <summary>
    /// This class defines indexer to index parsed reports
    /// </summary>
    public class Indexer
    {
        /// <summary>
        /// Constructor of indexer with params report dir and index dir
        /// </summary>
        /// <param name="reportRootDirectory"></param>
        /// <param name="indexDirectoryLocation"></param>
        public Indexer(string reportRootDirectory, string indexDirectoryLocation)
        {
            reportRootDir = reportRootDirectory;
            indexDir = indexDirectoryLocation;
            // Each Indexer subscribes to the singleton and is never unsubscribed, so the mediator
            // keeps every instance alive.
            Mediator.GetInstance().ReportParseCancel += Program_ReportParseCancel;

        }
        /// <summary>
        /// Event on report parse cancellation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Program_ReportParseCancel(object sender, ReportParseCancelEventArgs e)
        {
            // Replaces the shared token, so a later event with IsCancel false clears an earlier
            // cancel before the next scan.
            cToken = new CustomCancellationToken(e.IsCancel);
        }

        /// <summary>
        /// This function simulates a long running scan that honours the cancel flag
        /// </summary>
        /// <param name="state"></param>
        [Obsolete]
        private void DemoLongRunningProcess(Object state)
        {
            totalCount = 100;
            for (var i = 1; i <= 100; i++)
            {
                if (cToken.IsCancellationRequested())
                {
                    return;
                }
                Mediator.GetInstance().OnParseChanged(i, i.ToString(), i, totalCount, IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CurrentlyInProcess);
                Thread.Sleep(1000);
            }
            // Signals process is complete
            Mediator.GetInstance().OnParseComplete(this);
        }
        /// <summary>
        /// This function helps to index aurora reports
        /// </summary>
        /// <param name="state"></param>
        public void IndexAuroraReports(Object state)
        {
            // Total is the count of first-level folders only, while progress counts report.xml
            // files at any depth, so progress can run past or stop short of the total.
            totalCount = new DirectoryInfo(reportRootDir).GetDirectories().Count();
            // Every scan state field is static and parseCount is never reset, so a second run
            // continues counting from where the first stopped.
            ParseDirectory(reportRootDir);
            //Indicate scanner is completed
            Mediator.GetInstance().OnParseComplete(this);
        }

        /// <summary>
        /// This function cleans indexed data before indexing reports
        /// </summary>
        /// <param name="state"></param>
        public void CleanAndIndexAuroraReports(Object state)
        {
            // The index is emptied before the scan starts, so a cancel partway leaves only the
            // reports reached so far.
            GetLucene.GetInstance(indexDir).ClearLuceneIndex();
            this.IndexAuroraReports(state);

        }
        /// <summary>
        /// This function helps to parse reports in directory
        /// </summary>
        /// <param name="root"></param>
        private static void ParseDirectory(string root)
        {
            if (cToken.IsCancellationRequested())
            {
                return;
            }

            // iterate sub directories and get back to parse function
            DirectoryInfo dInfo = new DirectoryInfo(root);

            // iterate report folder, get sub directories recursively
            foreach (DirectoryInfo dir in dInfo.GetDirectories())
            {
                // Every subfolder is parsed, a job folder holding only its report.xml too.
                ParseDirectory(dir.FullName);
            }

            // Files are handled after all subfolders, so the deepest reports are indexed first.
            foreach (FileInfo dir in dInfo.GetFiles())
            {
                if (cToken.IsCancellationRequested())
                {
                    return;
                }
                // The match ignores case, so "Report.XML" is also indexed.
                if (dir.Name.ToLower().Equals("report.xml"))
                {
                    // Counting starts at 1 and is incremented before use, so the first report is
                    // reported as 2.
                    parseCount++;
                    Mediator.GetInstance().OnParseChanged(parseCount, dir.FullName, parseCount, totalCount, IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CurrentlyInProcess);
                    ParseReportXML(dir);
                }
            }
        }

        /// <summary>
        /// This function parse report xml 
        /// </summary>
        /// <param name="fInfo"></param>
        private static void ParseReportXML(FileInfo fInfo)
        {
            string xmlstr = string.Empty;

            IDictionary<string, List<List<XAttribute>>> dictNode = ReportXMLParser.GetInstance().ParseReportXML(fInfo, out xmlstr);
            // A file that fails to load still yields one record built from an empty dictionary and
            // an empty raw XML string.
            CreateReportIndex(ReportXMLParser.GetInstance().GetReportData(dictNode, xmlstr));
        }

        /// <summary>
        /// This function creates report index
        /// </summary>
        /// <param name="data"></param>
        private static void CreateReportIndex(List<ReportData> data)
        {
            IList<ReportData> entities = data;
            int i = 0;
            foreach (ReportData obj in entities)
            {
                ReportData rd = obj;
                // Null properties are written as the text "null" before indexing, so they can be
                // found by a search for that word.
                rd = (ReportData)SanitizeInputData(rd);

                // Each record is passed to AddUpdateLuceneIndex one at a time; whether duplicates
                // are replaced depends on that call.
                GetLucene.GetInstance(indexDir).AddUpdateLuceneIndex(rd);
                i++;
            }
        }

        /// <summary>
        /// This function sanitize input data
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        private static object SanitizeInputData(object container)
        {
            object t = container;
            Type tObject = container.GetType();
            foreach (PropertyInfo item in tObject.GetProperties())
            {
                if (item.MemberType.ToString() == "Property")
                {
                    // for null values convert into string with null value
                    if (item.GetValue(t, null) == null)
                    {
                        try
                        {
                            // Only string properties can take the text; setting it on any other
                            // type throws and is ignored.
                            item.SetValue(t, "null", null);
                        }
                        catch { };
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// This function extracts BE object data
        /// </summary>
        /// <param name="objSource"></param>
        /// <param name="objDest"></param>
        /// <returns></returns>
        private static object ExtractObjectData(object objSource, object objDest)
        {
            string val = string.Empty;
            Type t = objDest.GetType();

            foreach (PropertyInfo item in t.GetProperties())
            {
                if (item.MemberType.ToString() == "Property")
                {
                    // The cast throws InvalidCastException unless objSource implements
                    // IDictionary<string, object>.
                    if (((IDictionary<string, object>)objSource).ContainsKey(item.Name))
                    {
                        IDictionary<string, object> dicProperty = (IDictionary<string, object>)objSource;
                        try
                        {
                            // A value that cannot be converted to the property type is skipped
                            // silently and the property keeps its old value.
                            item.SetValue(objDest, Convert.ChangeType(dicProperty[item.Name], item.PropertyType), null);
                        }
                        catch { }
                    }
                }
            }
            return objDest;
        }
        /// <summary>
        /// This function deletes report index using job id
        /// </summary>
        /// <param name="jobId"></param>
        public void DeleteReportIndexUsingJobId(string jobId)
        {
            // Removes every record whose JobInfo_JobId field matches, which covers the main record
            // and all its child records.
            GetLucene.GetInstance(indexDir).ClearLuceneIndexRecordOnMatch("JobInfo_JobId", jobId);
        }

        private static int totalCount = 0;
        private static int parseCount = 1;
        private static string reportRootDir = string.Empty;
        private static string indexDir = String.Empty;
        private static CustomCancellationToken cToken = new CustomCancellationToken(false);
    }
}
