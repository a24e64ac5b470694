using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ResultAnalytics;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// A report folder of two jobs, indexed once by ResultAnalytics's Indexer into one Lucene index (LuceneLibrary
    /// keeps its index folder for the whole process).
    /// </summary>
    public class ReportIndexFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "aurora-analytics-" + Guid.NewGuid().ToString("N"));

        // The process's index folder before this fixture's, given back when it is done.
        private readonly string previousIndexFolder = IXMEBEX.Aurora.LuceneLibrary.GetLucene._luceneDir;

        public ReportIndexFixture()
        {
            WriteJob("1001", "2024-03-01 10:00:00", "<Errors UniqueCount='1' InstanceCount='3'><Error Id='E17' Name='Freeze' Count='3'/></Errors>");
            WriteJob("1002-1", "2024-03-05 22:30:00",
                "<Errors UniqueCount='2' InstanceCount='7'><Error Id='E4' Name='Dropout' Count='5'/><Error Id='E9' Name='Blockiness' Count='2'/></Errors>");
            // MasterController.Business's result analytics may have fixed LuceneLibrary's index folder first (at the location
            // stored for the master); constructing one sets the process's folder to this one.
            new IXMEBEX.Aurora.LuceneLibrary.GetLucene(IndexFolder);
            ForgetLucene("_directoryTemp");
            ForgetQuery();
            Index();
        }

        public string Reports
        {
            get { return Path.Combine(Folder, "reports"); }
        }

        public string IndexFolder
        {
            get { return Path.Combine(Folder, "index"); }
        }

        /// <summary>
        /// Scans the report folder into the index, as the master's indexing run does.
        /// </summary>
        public void Index()
        {
            new Indexer(Reports, IndexFolder).IndexAuroraReports(null);
        }

        /// <summary>
        /// A job folder as the engine leaves it: Report.xml beside a Common folder.
        /// </summary>
        private void WriteJob(string jobId, string start, string errors)
        {
            string job = Path.Combine(Reports, jobId);
            Directory.CreateDirectory(Path.Combine(job, "Common"));
            File.WriteAllText(Path.Combine(job, "Report.xml"),
                "<AuroraReport><JobInfo JobId='" + jobId + "' Start='" + start + "' End='" + start + "' Status='Completed With Errors'" +
                " Filepath='/media/" + jobId + ".mxf' TimeToComplete='00:05:00'/>" +
                "<SummaryReport><Container Name='" + jobId + ".mxf' StreamEssenceCount='1'/>" + errors +
                "<Warnings UniqueCount='0' InstanceCount='0'/><Infos UniqueCount='0' InstanceCount='0'/></SummaryReport>" +
                "<Streams><StreamInfo StreamCode='1' StreamType='Video' FWidth='1920' FHeight='1080'/></Streams></AuroraReport>");
        }

        /// <summary>
        /// ResultAnalytics's Query keeps the index folder of its first use for the process; the next use after
        /// this starts it anew with its own folder.
        /// </summary>
        private static void ForgetQuery()
        {
            typeof(Query).GetField("_Instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        }

        private static void ForgetLucene(string field)
        {
            typeof(IXMEBEX.Aurora.LuceneLibrary.GetLucene).GetField(field, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        }

        public void Dispose()
        {
            IXMEBEX.Aurora.LuceneLibrary.GetLucene._luceneDir = previousIndexFolder;
            // LuceneLibrary keeps the directory it opened first; the next use opens the given-back folder, or,
            // had none been set, the folder of the next GetInstance caller.
            ForgetLucene("_directoryTemp");
            if (string.IsNullOrEmpty(previousIndexFolder))
            {
                ForgetLucene("_instance");
            }
            ForgetQuery();
            Directory.Delete(Folder, true);
        }
    }

    public class ReportAnalyticsTests : IClassFixture<ReportIndexFixture>
    {
        private readonly ReportIndexFixture index;

        public ReportAnalyticsTests(ReportIndexFixture index)
        {
            this.index = index;
        }

        private List<string> Find(string query)
        {
            return Query.GetInstance(index.IndexFolder).SearchReportData(query)
                .Select(r => r.JobInfo_JobId).OrderBy(id => id).ToList();
        }

        [Fact]
        public void IndexedJobsAreFoundByErrorName()
        {
            Assert.Equal(new[] { "1001" }, Find("Error_Name:Freeze"));
            Assert.Equal(new[] { "1002-1" }, Find("Error_Name:Blockiness"));
        }

        [Fact]
        public void IndexedJobsAreFoundByErrorCount()
        {
            Assert.Equal(new[] { "1001" }, Find("Errors_UniqueCount:1"));
            Assert.Equal(new[] { "1002-1" }, Find("Errors_UniqueCount:[2 TO 9999]"));
        }

        [Fact]
        public void IndexedJobsAreFoundByStartDateRange()
        {
            Assert.Equal(new[] { "1001" }, Find("JobInfo_Start:[2024-03-01 TO 2024-03-02]"));
            Assert.Equal(new[] { "1002-1" }, Find("JobInfo_Start:[2024-03-05 TO 2024-03-05]"));
        }

        [Fact]
        public void DeletedJobIsNoLongerFound()
        {
            try
            {
                new Indexer(index.Reports, index.IndexFolder).DeleteReportIndexUsingJobId("1002-1");

                Assert.Empty(Find("Error_Name:Dropout"));
                // The master's analytics in this process may index a job of its own here meanwhile.
                List<string> completed = Find("JobInfo_Status:Completed");
                Assert.Contains("1001", completed);
                Assert.DoesNotContain("1002-1", completed);
            }
            finally
            {
                index.Index();
            }
        }

        [Fact]
        public void AJobFolderHoldingOnlyItsReportIsIndexed()
        {
            string job = Path.Combine(index.Reports, "1003");
            Directory.CreateDirectory(job);
            File.WriteAllText(Path.Combine(job, "Report.xml"), File.ReadAllText(Path.Combine(index.Reports, "1001", "Report.xml")).Replace("1001", "1003").Replace("Freeze", "Judder"));
            try
            {
                index.Index();
                Assert.Equal(new[] { "1003" }, Find("Error_Name:Judder"));
            }
            finally
            {
                new Indexer(index.Reports, index.IndexFolder).DeleteReportIndexUsingJobId("1003");
                Directory.Delete(job, true);
            }
        }

        [Fact]
        public void ASearchLeavesTheLockOfAnOpenWriter()
        {
            using (var directory = Lucene.Net.Store.FSDirectory.Open(new DirectoryInfo(index.IndexFolder)))
            using (var writer = new Lucene.Net.Index.IndexWriter(directory, new Lucene.Net.Index.IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48,
                new Lucene.Net.Analysis.Core.KeywordAnalyzer())))
            {
                Assert.Equal(new[] { "1001" }, Find("Error_Name:Freeze"));
                Assert.True(Lucene.Net.Index.IndexWriter.IsLocked(directory));
            }
        }

        [Fact]
        public void FieldNamesInAnyCaseAndOperatorWordsAreUnderstood()
        {
            Assert.Equal(new[] { "1001", "1002-1" }, Find("error_name:freeze or ERROR_COUNT:5"));
            Assert.Empty(Find("Error_Name:Freeze and Error_Name:Dropout"));
        }

        [Fact]
        public void HitsOfOneJobAreMergedIntoOneRecord()
        {
            ReportData job = Query.GetInstance(index.IndexFolder).SearchReportData("JobInfo_JobId:1002-1").Single();

            Assert.Equal(2, job.Errors_UniqueCount);
            Assert.Equal("Comparison", job.JobInfo_ReportType);
            Assert.Equal(1920, job.StreamInfo_FWidth);
        }
    }
}
