/*
 * Integration tests that drive the master's business layer (jobs, queue order, hold, search, hot
 * folders, job control files, DXW entries, scheduled deletion, trend charts, media sets and smart
 * templates) against the test database that TestDatabase sets up. xUnit builds a new instance for
 * every test, so the constructor runs before each one, and the static Folder is shared by all of
 * them and by other classes that call the internal helpers. SaveTemplate, MediaFile and
 * CompletedJob build the fixtures, and Wait and Found poll the results of background work. Most
 * tests remove their jobs and template in a finally block, so a failed assertion still tidies up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.External;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.Shared.CommonUtility;
using ProfileTemplateLogic = IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// MasterController.Business jobs: added, listed, ordered, held, cancelled and deleted as MasterController.Wcf's JobService and
    /// ApiService call JobLogic.
    /// </summary>
    public class BusinessJobTests
    {
        /// <summary>
        /// Static, so it is one random temp folder for the whole run, shared by every test and by
        /// the helpers that other test classes call. Names that must not collide inside it get GUID
        /// fragments.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "aurora-jobs-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before each test, because xUnit makes a new instance for each one.
        /// </summary>
        public BusinessJobTests()
        {
            // TestDatabase.Use runs before any business call, so every singleton below sees the
            // test database.
            TestDatabase.Use();
            Directory.CreateDirectory(Folder);
        }

        /// <summary>
        /// A profile template of four profiles under a new name; its id.
        /// </summary>
        internal static int SaveTemplate(string name)
        {
            // Shared by every SaveProfile and SaveTemplate call, so the Assert.True message shows
            // the business layer's last error text.
            string error = string.Empty;
            var ids = new List<int>();
            // Profile type ids 1, 3, 4 and 5 are saved in this order, so ids[0] to ids[3] line up
            // with the QcTests, Default, AudioReport and FileRead slots filled below.
            foreach (var profile in new[] { Tuple.Create(1, "<QCTests />"), Tuple.Create(3, "<Template><Default /></Template>"), Tuple.Create(4, "<AudioLayout />"), Tuple.Create(5, "<FileRead />") })
            {
                int id = 0;
                // Each profile is named after the template plus its type id, for example "Job tpl
                // ab12cd34 3", so the names stay unique between tests.
                var contract = new ProfileContract(null) { Name = name + " " + profile.Item1, ProfileTypeId = profile.Item1, IsActive = true, Xml = profile.Item2 };
                // SaveProfile hands the new row id back through the ref argument and reports
                // failure by returning false with the reason in error.
                Assert.True(ProfileLogic.Instance.SaveProfile(contract, ref id, ref error), error);
                ids.Add(id);
            }
            // The template row points at the four profiles only by id, so they must be saved
            // first.
            var template = new ProfileTemplateContract(null)
            {
                Name = name, IsActive = true, Xml = "<Template />", ProfileQcTestsId = ids[0], ProfileDefaultId = ids[1], ProfileAudioReportId = ids[2], ProfileFileReadId = ids[3]
            };
            int templateId = 0;
            // The new template's id comes back through templateId, which callers need later for
            // DeleteTemplateAndTemplateBranches.
            Assert.True(ProfileTemplateLogic.Instance.SaveTemplate(template, ref templateId, ref error), error);
            return templateId;
        }

        /// <summary>
        /// A short PCM WAV file (silence) under a new name.
        /// </summary>
        internal static string MediaFile(string name)
        {
            // Created again here because other test classes call this static helper without this
            // class's constructor having run.
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, name);
            // File.Create overwrites an existing file, so names such as "first.wav" that several
            // tests reuse are simply replaced.
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                // 4800 mono 16-bit samples at 48000 Hz make 0.1 s of audio and 9600 data bytes.
                int samples = 4800;
                // BinaryWriter writes these chars as one byte each under its default UTF-8
                // encoding, which gives the four-byte RIFF tags.
                writer.Write("RIFF".ToCharArray());
                // The RIFF size counts everything after this field: 36 header bytes plus 9600 data
                // bytes gives 9636. BinaryWriter writes integers little-endian, as WAV requires.
                writer.Write(36 + samples * 2);
                writer.Write("WAVEfmt ".ToCharArray());
                // The fmt chunk is 16 bytes, followed by format tag 1 (PCM) and 1 channel.
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                // Sample rate 48000, then byte rate 48000 × 1 channel × 2 bytes = 96000, then
                // block align 2 and 16 bits per sample.
                writer.Write(48000);
                writer.Write(96000);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write("data".ToCharArray());
                writer.Write(samples * 2);
                // All-zero sample bytes, which is silence in 16-bit PCM.
                writer.Write(new byte[samples * 2]);
            }
            return path;
        }

        /// <summary>
        /// Lists the ids of jobs still NextInQueue, ordered by sort order ascending as the
        /// dashboard shows them, capped at 100 and seen as admin. The order of this list is what
        /// the swap checks compare.
        /// </summary>
        private static List<long> Queue()
        {
            return JobLogic.Instance.GetJobsForDashBoard(((int)JobStatus.NextInQueue).ToString(), null, "[JobInfo].lSortOrder ASC", 100, "admin", "Admin", false)
                .Select(j => j.JobId).ToList();
        }

        [Fact]
        public void JobIsAddedListedMovedHeldReleasedCancelledAndDeleted()
        {
            string template = "Job tpl " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = SaveTemplate(template);
            JobContract first = null, second = null, top = null;
            string error = string.Empty;
            try
            {
                // Two jobs added one after the other get increasing queue positions. The probed
                // WAV gives them an Audio stream.
                first = JobLogic.Instance.SaveJob("admin", "admin", MediaFile("first.wav"), template, "", false, false, false, DateTime.Now, 9);
                second = JobLogic.Instance.SaveJob("admin", "admin", MediaFile("second.wav"), template, "", false, false, false, DateTime.Now, 9);
                Assert.NotNull(first);
                Assert.Equal("first.wav", first.ContainerName);
                Assert.Equal((int)JobStatus.NextInQueue, first.JobStatusId);
                Assert.Contains(first.JobStreams, s => s.StreamType == "Audio");
                // With a wrong password SaveJob returns null instead of throwing, and no job is
                // added.
                Assert.Null(JobLogic.Instance.SaveJob("admin", "wrong", MediaFile("third.wav"), template, "", false, false, false, DateTime.Now, 9));

                List<long> queue = Queue();
                // Compared by position, because the queue may hold jobs from other tests.
                Assert.True(queue.IndexOf(first.JobId) < queue.IndexOf(second.JobId));
                // The true argument moves the job up one place, past first.
                Assert.True(JobLogic.Instance.SwapJobOrder(second.JobId, true, ref error), error);
                queue = Queue();
                Assert.True(queue.IndexOf(second.JobId) < queue.IndexOf(first.JobId));
                // A job queued on top is listed first and is first in the queue: Up on it is
                // refused, Up on the job below it swaps the two.
                top = JobLogic.Instance.SaveJob("admin", "admin", MediaFile("top.wav"), template, "", true, false, false, DateTime.Now, 9);
                // Read again after the top job is added, so queue[1] is whichever job now sits
                // directly under it.
                queue = Queue();
                Assert.Equal(top.JobId, queue[0]);
                Assert.False(JobLogic.Instance.SwapJobOrder(top.JobId, true, ref error));
                Assert.True(JobLogic.Instance.SwapJobOrder(queue[1], true, ref error), error);
                // After the swap the job that was second is first and the top job is second.
                Assert.Equal(new[] { queue[1], top.JobId }, Queue().Take(2));

                // The last argument true puts every queued job on hold and false releases them,
                // checked here on the first job.
                Assert.True(JobLogic.Instance.PauseAllJobsInQueue("admin", "Admin", false, true));
                Assert.True(JobLogic.Instance.GetJobInfo(first.JobId).IsOnHold);
                Assert.True(JobLogic.Instance.PauseAllJobsInQueue("admin", "Admin", false, false));
                Assert.False(JobLogic.Instance.GetJobInfo(first.JobId).IsOnHold);

                // DeleteJob removes the row, so GetJobInfo returns null afterwards.
                Assert.True(JobLogic.Instance.DeleteJob(first.JobId, ref error), error);
                Assert.Null(JobLogic.Instance.GetJobInfo(first.JobId));
                // Cancelling takes second out of the NextInQueue list, which is what Queue reads.
                JobLogic.Instance.CancelAllQueueJobs();
                Assert.DoesNotContain(second.JobId, Queue());
            }
            finally
            {
                // Skips the nulls left when a SaveJob failed early. The results of deleting jobs
                // that are already gone are ignored.
                foreach (JobContract job in new[] { first, second, top }.Where(j => j != null))
                {
                    JobLogic.Instance.DeleteJob(job.JobId, ref error);
                }
                // The template is removed after its jobs.
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        [Fact]
        public void JobsAreFoundByFileNameAndByTemplateFiftyToAPage()
        {
            string template = "Search tpl " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = SaveTemplate(template);
            string prefix = "srch" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string error = string.Empty;
            var ids = new List<long>();
            // The contract overload of SaveJob stores a row without reading any media, so 52 jobs
            // with empty stream lists are enough to span two pages of 50.
            for (int i = 0; i < 52; i++)
            {
                long id = 0;
                var job = new JobContract { UserId = 1, ProfileTemplateId = templateId, ContainerPath = Folder, ContainerName = prefix + "_" + i + ".mxf", JobStreams = new List<StreamContract>() };
                Assert.True(JobLogic.Instance.SaveJob(job, ref id, ref error), error);
                ids.Add(id);
            }
            try
            {
                SearchResultContract first = JobLogic.Instance.SearchJobsWithPagination(new SearchFilterContract { FileName = prefix, PageNo = 1 }, "admin", "Admin", false);
                SearchResultContract second = JobLogic.Instance.SearchJobsWithPagination(new SearchFilterContract { FileName = prefix, PageNo = 2 }, "admin", "Admin", false);
                // AvailableNoOfRows counts every match, not just the rows on the page: 50 + 2 =
                // 52.
                Assert.Equal(52, first.AvailableNoOfRows);
                Assert.Equal(50, first.JobSearchResults.Count);
                Assert.Equal(2, second.JobSearchResults.Count);
                // No job appears on both pages.
                Assert.Empty(first.JobSearchResults.Select(j => j.JobId).Intersect(second.JobSearchResults.Select(j => j.JobId)));

                // The file-name filter matches inside names: prefix_1 matches _1 and _10 to _19,
                // which makes 11 jobs, all under this template.
                SearchResultContract byTemplate = JobLogic.Instance.SearchJobsWithPagination(new SearchFilterContract { TemplateName = template, FileName = prefix + "_1", PageNo = 1 }, "admin", "Admin", false);
                Assert.Equal(11, byTemplate.AvailableNoOfRows);
                Assert.All(byTemplate.JobSearchResults, j => Assert.Equal(template, j.JobTemplateContract.Name));
                // An unknown template name matches no rows, not every row.
                Assert.Equal(0, JobLogic.Instance.SearchJobsWithPagination(new SearchFilterContract { TemplateName = "no such template", PageNo = 1 }, "admin", "Admin", false).AvailableNoOfRows);

                // The search of the job service reads the move folders from the template's default conditions.
                ProfileLogic.Instance.UpdateProfileXml(ProfileTemplateLogic.Instance.GetTemplateById(templateId).ProfileDefaultId,
                    "<Template><Default><TemplateTestsPassedMoveLocation>/srv/passed</TemplateTestsPassedMoveLocation></Default></Template>", false);
                // SearchJobs takes the exact container name, so only job 51 is found.
                JobContract found = Assert.Single(JobLogic.Instance.SearchJobs(prefix + "_51.mxf"));
                Assert.Equal("/srv/passed", found.JobTemplateContract.PassMoveContainerLocation);
                // The default profile names only a pass location, so the fail location stays null.
                Assert.Null(found.JobTemplateContract.FailMoveContainerLocation);
            }
            finally
            {
                foreach (long id in ids)
                {
                    JobLogic.Instance.DeleteJob(id, ref error);
                }
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        /// <summary>
        /// Polls until the condition holds (at most the given seconds).
        /// </summary>
        internal static bool Wait(Func<bool> condition, int seconds)
        {
            // The condition is tested before any wait, so one that already holds returns true at
            // once. After that it is polled every 200 ms, for about 100 tries over 20 seconds.
            var waited = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                // The timeout is checked only after a failed try, so a condition that becomes true
                // right at the deadline still counts.
                if (waited.Elapsed.TotalSeconds > seconds)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(200);
            }
            return true;
        }

        /// <summary>
        /// Only the first page is returned, at most 50 jobs whose file name contains the given
        /// text.
        /// </summary>
        private static List<JobContract> Found(string fileName)
        {
            return JobLogic.Instance.SearchJobsWithPagination(new SearchFilterContract { FileName = fileName, PageNo = 1 }, "admin", "Admin", false).JobSearchResults;
        }

        [Fact]
        public void AHotFolderPicksUpANewFileAsAJob()
        {
            string template = "Hot tpl " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = SaveTemplate(template);
            string watched = Path.Combine(Folder, "hot-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(watched);
            string error = string.Empty;
            long hotFolderId = 0;
            // The passed and failed folders given here are where the hot folder's move rule sends
            // containers. The id comes back through the ref argument, and error explains a zero
            // id.
            JobLogic.Instance.SaveHotFolder(ref hotFolderId, 1, watched, templateId, Path.Combine(Folder, "passed"), Path.Combine(Folder, "failed"), 1, false, 0, 9, false, false, true, "", "", false, ref error);
            Assert.True(hotFolderId > 0, error);
            string name = "hot" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".wav";
            // Given a unique name, so Found matches only this file's job.
            File.Copy(MediaFile("hot.wav"), Path.Combine(watched, name));
            try
            {
                // The master's 10-second pass over the hot folders, run once here.
                var hf = JobLogic.Instance.GetHotFolders().Single(h => h.Id == hotFolderId);
                // The pass can queue the job after it returns, so the checks below poll instead of
                // reading once.
                HotFolderProcessor.Instance.ProcessHotFolders();
                Assert.True(Wait(() => Found(name).Count == 1, 20));
                JobContract job = Found(name)[0];
                Assert.Equal(template, job.JobTemplateContract.Name);
                // The job made from the hot folder is expected to carry the xJCF flag.
                Assert.True(job.xJCF);
                // The pass records its item after it has queued the job.
                Assert.True(Wait(() => JobLogic.Instance.GetHotFolderJobs(watched, templateId).ContainsKey(job.JobId), 20));

                // A second pass finds the file already taken (same hash): no second job.
                HotFolderProcessor.Instance.ProcessHotFolders();
                // Gives a second job, if one were queued, time to appear before the count is
                // checked.
                System.Threading.Thread.Sleep(1000);
                Assert.Single(Found(name));

                // Deleted from the queue, the job ends aborted: the hot folder's move rule marks its
                // item processed, its container bound for the error folder.
                Assert.True(JobLogic.Instance.DeleteJob(job.JobId, ref error), error);
                // The hot folder item is read from its table directly, because no business call
                // returns its Status and NewLocation.
                using (var connection = TestDatabase.Open())
                {
                    Assert.Equal("Processed", TestDatabase.Scalar(connection, "SELECT Status FROM tbl_HotFolderItem WHERE JobId = @p0", job.JobId));
                    // NewLocation is the failed folder given to SaveHotFolder, not the passed one.
                    Assert.Equal(Path.Combine(Folder, "failed"), TestDatabase.Scalar(connection, "SELECT NewLocation FROM tbl_HotFolderItem WHERE JobId = @p0", job.JobId));
                }
            }
            finally
            {
                // The watcher is dropped by path and the row by id, and the template goes last
                // because the hot folder refers to it.
                HotFolderProcessor.Instance.DeleteHotFolder(watched);
                JobLogic.Instance.DeleteHotFolder(hotFolderId, ref error);
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        /// <summary>
        /// A DXW file recorded for a configuration is listed with its path and hash, and goes with
        /// its configuration.
        /// </summary>
        [Fact]
        public void DxwFileEntriesAreListedAndGoWithTheirConfiguration()
        {
            // The folder is only recorded and never created.
            string folder = Path.Combine(Folder, "dxw-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Assert.True(JobLogic.Instance.AddOrEditDXWConfiguration(new DXWConfigurationContract { FolderPath = folder, RegExForAudioFiles = ".*\\.wav" }));
            DXWConfigurationContract config = JobLogic.Instance.GetDXWConfigurations().Single(c => c.FolderPath == folder);
            Assert.True(JobLogic.Instance.AddDXWFileEntry(new DXWFileContract { DxwFilePath = Path.Combine(folder, "clip.dxw"), HashCode = "abc", DxwConfigId = config.Id }));
            // Single, because this configuration has exactly one entry.
            DXWFileContract entry = JobLogic.Instance.GetDXWFileEntries().Single(e => e.DxwConfigId == config.Id);
            Assert.Equal(Path.Combine(folder, "clip.dxw"), entry.DxwFilePath);
            Assert.Equal("abc", entry.HashCode);
            Assert.True(JobLogic.Instance.DeleteDXWConfiguration(config.Id));
            // Deleting the configuration also removes the file entries that point at it.
            Assert.DoesNotContain(JobLogic.Instance.GetDXWFileEntries(), e => e.DxwConfigId == config.Id);
        }

        [Fact]
        public void AnXjcfFileDroppedInTheXjcfFolderBecomesAJob()
        {
            string template = "Xjcf tpl " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = SaveTemplate(template);
            string root = Path.Combine(Folder, "containers");
            // DefaultContainerPath points at a folder under Folder before the processor starts.
            TestDatabase.SetAppSetting("DefaultContainerPath", root);
            string name = "x" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".wav";
            string media = Path.Combine(Folder, name);
            File.Copy(MediaFile("xjcf.wav"), media);
            string error = string.Empty;
            try
            {
                // Started before the drops are written, so the watcher sees them arrive.
                xJCFProcessor.Instance.Start();
                var control = new IXMEBEX.Aurora.Shared.Jobs.xJCF { Id = "1", Username = "admin", Password = "admin", SourcePath = media, Template = template, CreateDate = DateTime.Now };
                // Written straight into the watched root. The file is gone from there once it has
                // been handled.
                control.Write(Path.Combine(xJCFProcessor.xJCFRoot, "drop.xjcf"));
                string refusedName = "r" + name;
                string refusedMedia = Path.Combine(Folder, refusedName);
                File.Copy(media, refusedMedia);
                // Refused by the master for its wrong password, so it must end in Errors with no
                // job.
                var refused = new IXMEBEX.Aurora.Shared.Jobs.xJCF { Id = "2", Username = "admin", Password = "wrong", SourcePath = refusedMedia, Template = template, CreateDate = DateTime.Now };
                refused.Write(Path.Combine(xJCFProcessor.xJCFRoot, "refused.xjcf"));
                // Text that does not parse as a job control file.
                File.WriteAllText(Path.Combine(xJCFProcessor.xJCFRoot, "unreadable.xjcf"), "not a job control file");

                // The watcher waits 10 s for the writer to finish, then files a copy in InQueue, or
                // one with the master's reason in Errors for a job it refused.
                Assert.True(Wait(() => File.Exists(Path.Combine(xJCFProcessor.InQueuePath, "drop.xjcf")), 30));
                // Read only after the InQueue copy exists, so the job has been added by then.
                JobContract job = Found(name).Single();
                Assert.Equal(template, job.JobTemplateContract.Name);
                Assert.False(File.Exists(Path.Combine(xJCFProcessor.xJCFRoot, "drop.xjcf")));
                Assert.True(Wait(() => File.Exists(Path.Combine(xJCFProcessor.ErrorPath, "refused.xjcf")), 30));
                // The copy in Errors carries the master's reason in its Result field.
                Assert.Contains("wrong password", IXMEBEX.Aurora.Shared.Jobs.xJCF.Read(Path.Combine(xJCFProcessor.ErrorPath, "refused.xjcf")).Result);
                Assert.Empty(Found(refusedName));
                // A drop that is no job control file is filed in Errors as it came.
                Assert.True(Wait(() => File.Exists(Path.Combine(xJCFProcessor.ErrorPath, "unreadable.xjcf")), 30));
                Assert.False(File.Exists(Path.Combine(xJCFProcessor.xJCFRoot, "unreadable.xjcf")));
                // The job is removed here and the template in finally.
                JobLogic.Instance.DeleteJob(job.JobId, ref error);
            }
            finally
            {
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        /// <summary>
        /// A job that ended on the given day with its report (the given report body) in the
        /// master's report folder, added on the day given.
        /// </summary>
        internal static long CompletedJob(string name, DateTime added, DateTime ended, string reportBody)
        {
            // Builds a finished job with a report, for the deletion and trend chart tests.
            string error = string.Empty;
            long id = 0;
            var job = new JobContract { UserId = 1, ContainerPath = Folder, ContainerName = name, JobAdded = added, JobStreams = new List<StreamContract>() };
            Assert.True(JobLogic.Instance.SaveJob(job, ref id, ref error), error);
            // Taken out of the queue process so the master never starts it.
            JobQueueProcess.Instance.DeleteJobInQueue(id);
            // Marked CompleteWithErrors, started 5 minutes before it ended, with its report path
            // under TestDatabase.ReportPath ending in a slash.
            Assert.True(JobLogic.Instance.UpdateJob(id, null, ended.AddMinutes(-5), ended, (long)JobStatus.CompleteWithErrors, false, 2, 0, TestDatabase.ReportPath + "/", null, "unit", ref error), error);
            // The report folder is named by the job id, which is where the deletion and trend code
            // look.
            string folder = Path.Combine(TestDatabase.ReportPath, id.ToString());
            Directory.CreateDirectory(folder);
            // A minimal report: JobInfo plus the given findings, for example an Errors element
            // with a Count.
            File.WriteAllText(Path.Combine(folder, "Report.xml"), "<AuroraReport><JobInfo JobId='" + id + "' Filepath='" + name + "'/>" + reportBody + "</AuroraReport>");
            return id;
        }

        [Fact]
        public void ScheduledDeletionRemovesOldJobsWithTheirReportsAndBacksThemUp()
        {
            // 40 days is past the 30-day limit used below, and the recent job added now is not.
            long old = CompletedJob("old.mxf", DateTime.Now.AddDays(-40), DateTime.Now.AddDays(-40), "");
            long recent = CompletedJob("recent.mxf", DateTime.Now, DateTime.Now, "");
            string backup = Path.Combine(Folder, "backup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(backup);
            string error = string.Empty;

            // As ScheduleJobDeletion runs it each day: jobs older than 30 days, reports deleted
            // after a zip backup.
            JobLogic.Instance.ScheduledDeletionOfOlderJobs(30, true, true, backup);

            // The old job's row and its report folder are both gone.
            Assert.Null(JobLogic.Instance.GetJobInfo(old));
            Assert.False(Directory.Exists(Path.Combine(TestDatabase.ReportPath, old.ToString())));
            // Exactly one "AuroraBackup *.zip" is expected in the new backup folder. Its entries
            // are kept under "<job id>/".
            using (var zip = Ionic.Zip.ZipFile.Read(Directory.GetFiles(backup, "AuroraBackup *.zip").Single()))
            {
                Assert.Contains(zip.Entries, e => e.FileName.StartsWith(old + "/") && e.FileName.EndsWith("Report.xml"));
            }
            // The recent job is kept and removed here by hand.
            Assert.NotNull(JobLogic.Instance.GetJobInfo(recent));
            JobLogic.Instance.DeleteCompletedJob(recent, ref error, ((int)JobStatus.CompleteWithErrors).ToString());
        }

        [Fact]
        public void TheTrendChartSumsTheFindingsOfTheJobsOfADay()
        {
            // A fixed day, so both jobs fall on the day the chart is built for.
            DateTime day = new DateTime(2001, 2, 3, 14, 0, 0);
            long first = CompletedJob("trend1.mxf", day, day, "<Errors><Error Id='E4' Count='2'/></Errors><Warnings><Warning Id='W9' Count='1'/></Warnings>");
            // Ends an hour later on the same day, so it is counted with the first.
            long second = CompletedJob("trend2.mxf", day, day.AddHours(1), "<Errors><Error Id='E4' Count='3'/></Errors>");
            string error = string.Empty;
            try
            {
                // As TrendChartReportProcessor runs it each night for the day before.
                ReportLogic.Instance.CalculateReportForDate(day.Date);

                // Read back for that single day.
                List<TrendChartContract> chart = ReportLogic.Instance.GetTrendChartsReport(day.Date, day.Date);
                TrendChartContract e4 = chart.Single(c => c.TestId.EndsWith(" - E4"));
                // E4 is summed over both jobs: 2 + 3 = 5.
                Assert.Equal(5, e4.Errors);
                // The test id label joins a fixed text with the finding id.
                Assert.Equal("Unknown Test Id - E4", e4.TestId);
                Assert.Equal(1, chart.Single(c => c.TestId.EndsWith(" - W9")).Warnings);
                // The next day holds no jobs, so it has no rows.
                Assert.Empty(ReportLogic.Instance.GetTrendChartsReport(day.Date.AddDays(1), day.Date.AddDays(1)));
            }
            finally
            {
                // DeleteCompletedJob takes the status the job is in, here CompleteWithErrors.
                JobLogic.Instance.DeleteCompletedJob(first, ref error, ((int)JobStatus.CompleteWithErrors).ToString());
                JobLogic.Instance.DeleteCompletedJob(second, ref error, ((int)JobStatus.CompleteWithErrors).ToString());
            }
        }

        [Fact]
        public void CeriTalkCreatesAMediaSetAndAJobAndReportsIt()
        {
            string template = "Ceri tpl " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = SaveTemplate(template);
            string set = "set-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string jobName = "job-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string media = MediaFile("ceri" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".wav");
            string second = MediaFile("ceri" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".wav");
            // CeriTalk calls return 0 on success, with any reason passed back through out error.
            string error;
            long setId, fileId;
            // The set id from here is needed to add files to the set.
            Assert.Equal(0, CeriTalkLogic.Instance.CreateMediaSet(set, out setId, out error));
            Assert.Equal(0, CeriTalkLogic.Instance.AddMediaFilesToMediaSet(setId, media, out fileId, out error));
            Assert.Equal(0, CeriTalkLogic.Instance.AddMediaFilesToMediaSet(setId, second, out fileId, out error));
            Assert.Contains(set, CeriTalkLogic.Instance.GetMediaSets().GetMediaSetsResponse1);

            // The job names the set by its name, not its id.
            Assert.True(CeriTalkLogic.Instance.CreateJob(jobName, set, template, null, null, null));
            // Maps the external job name to the Aurora job id used for cleanup.
            long auroraJobId = CeriTalkLogic.Instance.GetAuroraJobIdByIxtavikJobName(jobName);
            try
            {
                JobContract job = JobLogic.Instance.GetJobInfo(auroraJobId);
                // The Aurora job found by this id is the first file of the set.
                Assert.Equal(Path.GetFileName(media), job.ContainerName);
                GetJobStatusResponse status = CeriTalkLogic.Instance.GetJobStatus(jobName);
                // Just queued, so the status is waiting.
                Assert.Equal(jobStatusType.waiting, status.status);
                // Each file of the set is its own job: a file's status is that of the file its URL names.
                Assert.Equal(Path.GetFileName(second), CeriTalkLogic.Instance.GetMediaFileStatus(jobName, second).name);
                // The external job names list includes this job when no filter is given.
                Assert.Contains(CeriTalkLogic.Instance.GetIxtavikJobNames(null, null, null).Cast<string>(), n => n == jobName);
                // A second job on the same media set is refused.
                Assert.ThrowsAny<Exception>(() => CeriTalkLogic.Instance.CreateJob(jobName + "b", set, template, null, null, null));
            }
            finally
            {
                // The second file's job is found only through tbl_MediaFile by its FileURL, and is
                // deleted whatever its state.
                string message = string.Empty;
                using (var connection = TestDatabase.Open())
                {
                    JobLogic.Instance.DeleteJobOnAnyState(Convert.ToInt64(TestDatabase.Scalar(connection, "SELECT AuroraJobId FROM tbl_MediaFile WHERE FileURL = @p0", second)), ref message);
                }
                // The first file's job is deleted through ControlJob, and then the set and the
                // template.
                CeriTalkLogic.Instance.ControlJob(auroraJobId, jobName, "delete", out message);
                CeriTalkLogic.Instance.deleteMediaSetByName(set, out message);
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref message);
            }
        }

        [Fact]
        public void ASmartTemplatePicksItsBranchFromTheFilesProperties()
        {
            // The branches are tried in order: video programs first, then a wav with one audio
            // program, and otherwise the move folder.
            string xml = "<SmartTemplate>" +
                "<UseTemplate name='Video branch'><Condition parameter='Container Video Program Count' operator='GT' value='0' streamPID='ANY'/></UseTemplate>" +
                "<UseTemplate name='Audio branch'><And><Condition parameter='File Extension' operator='EQ' value='wav' streamPID='ANY'/>" +
                "<Condition parameter='Container Audio Program Count' operator='EQ' value='1' streamPID='ANY'/></And></UseTemplate>" +
                "<OtherwizeMoveContainer name='/srv/unknown'/></SmartTemplate>";
            // Set by GetActualTemplateName to the kind of node chosen and its control flow.
            string nodeType, controlFlow;

            // As the queue resolves a job's smart template before it starts the job.
            Assert.Equal("Audio branch", new IXMEBEX.Aurora.MasterController.Business.SmartTemplate.SmartTemplateProcessor(xml, MediaFile("smart.wav")).GetActualTemplateName(out nodeType, out controlFlow));
            // The silent WAV has no video program and exactly one audio program, so the second
            // branch is chosen.
            Assert.Equal("UseTemplate", nodeType);

            string text = Path.Combine(Folder, "smart.txt");
            // A text file that matches neither branch.
            File.WriteAllText(text, "not media");
            Assert.Equal("/srv/unknown", new IXMEBEX.Aurora.MasterController.Business.SmartTemplate.SmartTemplateProcessor(xml, text).GetActualTemplateName(out nodeType, out controlFlow));
            // With no match, the OtherwizeMoveContainer node's name, a folder path, is returned in
            // place of a template.
            Assert.Equal("OtherwizeMoveContainer", nodeType);
        }
    }
}
