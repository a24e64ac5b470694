/*
 * Watches one hot folder by running its scan on a background worker thread and turning each new
 * source file into a queued job. ProcessHotFolder starts that worker; it calls
 * ProcessSingleHotfolder and then drains the job ids that DeleteFromListOfQueuened collected from
 * other threads. Files are skipped when they are .ismv or .ismc, when a matching file still has a
 * queued or processing job, or when a recorded item has the same hash or the same path with no
 * hash. Each accepted file gets a job and a hot folder item record. AddNewJob keeps the jobs in a
 * list ordered by the folder's sort mode and asks JobLogic to reorder the new job against the jobs
 * listed after it. One lock object guards both the HotFolder property and the list of ids waiting
 * to be deleted.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using static IXMEBEX.Aurora.MasterController.Data.JobProvider.JobProcess;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;

#endregion

namespace IXMEBEX.Aurora.MasterController.Business.External
{
    /// <summary>
    /// Pairs a file's hash with its full container path, so a queued or finished job can be matched
    /// back to the file it came from.
    /// </summary>
    internal class JobIdClass
    {
        public string HashCode { get; set; }

        public string Container { get; set; }
    }

    internal class SingleHotFolderManager
    {
        #region Public Methods

        /// <summary>
        /// Copies the queued map rather than keeping the caller's instance. Every key of
        /// hotFolderItems is marked for deletion, so the first worker run drops those ids from the
        /// queued lists, and each item's old location plus container name is stored with its hash
        /// in alreadyProcessed.
        /// </summary>
        public SingleHotFolderManager(HotFolderContract hotFolderContr, Dictionary<long, JobIdClass> inQueue,Dictionary<long,HotFolderItem> hotFolderItems)
        {
            HotFolder = hotFolderContr;
            if(inQueue != null)
                listOfQueued = new Dictionary<long, JobIdClass>(inQueue);
            if(hotFolderItems != null)
            {
                listOfToBeDeletedFromQueue.AddRange(hotFolderItems.Keys);
                foreach(var item in hotFolderItems)
                {
                    alreadyProcessed.Add(new JobIdClass
                    {
                        Container = Path.Combine(item.Value.OldLocation,item.Value.Container),
                        HashCode = item.Value.HashCode
                    });
                }
            }
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Worker thread for the current scan; ProcessHotFolder replaces it only once it is no
        /// longer alive.
        /// </summary>
        private Thread hotFolderManager;
        private HotFolderContract _hotFolder;
        /// <summary>
        /// Job ids paired with their sort value (file name, a timestamp string or a size string)
        /// and kept in the order that AddNewJob sets.
        /// </summary>
        private readonly List<KeyValuePair<long, string>> sortedListOfQueued = new List<KeyValuePair<long, string>>();
        /// <summary>
        /// Jobs this manager created or was given, keyed by job id.
        /// </summary>
        private Dictionary<long, JobIdClass> listOfQueued = new Dictionary<long, JobIdClass>();
        /// <summary>
        /// Guards HotFolder and listOfToBeDeletedFromQueue, so settings can be replaced and
        /// deletions requested while the worker runs.
        /// </summary>
        private readonly object listOfToBeDeletedFromQueueMutex = new object();
        /// <summary>
        /// Job ids waiting to be removed; the worker drains this list only after a full scan, not
        /// in the middle of one.
        /// </summary>
        private readonly List<long> listOfToBeDeletedFromQueue = new List<long>();
        /// <summary>
        /// Entries for files whose jobs have left the queue; the constructor and the worker add to
        /// this list.
        /// </summary>
        private readonly List<JobIdClass> alreadyProcessed = new List<JobIdClass>();
        #endregion

        #region Public Properties

        /// <summary>
        /// The getter and setter lock, so a setting change from another thread is never half-seen;
        /// callers that read it several times can still see two different contracts.
        /// </summary>
        public HotFolderContract HotFolder
        {
            get
            {
                lock(listOfToBeDeletedFromQueueMutex)
                {
                    return _hotFolder;
                }
            }
            set
            {
                lock(listOfToBeDeletedFromQueueMutex)
                {
                    _hotFolder = value;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Worker thread entry point. The scan runs first and the deletions are applied afterwards
        /// under the lock, so the queued lists do not shrink while AddNewJob is adding to them.
        /// Exceptions are logged and never escape the thread.
        /// </summary>
        private void HotFolderManagerThreadFunction()
        {
            try
            {
                ProcessSingleHotfolder(HotFolder);
                lock(listOfToBeDeletedFromQueueMutex)
                {
                    try
                    {
                        // Ids that are not in listOfQueued are dropped without effect when the
                        // list is cleared.
                        foreach(var key in listOfToBeDeletedFromQueue)
                        {
                            if(listOfQueued.ContainsKey(key))
                            {
                                alreadyProcessed.Add(listOfQueued[key]);
                                listOfQueued.Remove(key);
                                sortedListOfQueued.RemoveAll(item => item.Key == key);
                            }
                        }
                        // Clearing happens even when some ids had no match, so a stale id is never
                        // retried.
                        listOfToBeDeletedFromQueue.Clear();
                    }
                    catch(Exception ex)
                    {
                        EventLogger.WriteToEventLog("HotFolderManagerThreadFunction() SyncLists error:> " + ex.Message, "Hot Folder",
                            EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }
            }
            catch(Exception err)
            {
                EventLogger.WriteToEventLog("hotFolderManagerThreadFunction error:> " + err.Message, "hotFolderManagerThreadFunction", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Creates jobs for new files in the given hot folder. Nothing happens when the folder is
        /// null, or when files must be moved (neither left in place nor moved by the template) but
        /// the success or error path is empty.
        /// </summary>
        private void ProcessSingleHotfolder(HotFolderContract hotFolder)
        {
            if (hotFolder == null || (!hotFolder.LeaveFilesInPlace && !hotFolder.UseTemplateMoveContainerLocation && 
                (string.IsNullOrEmpty(hotFolder.ErrorPath) || string.IsNullOrEmpty(hotFolder.SuccessPath))))
                return;

            List<ContainerListStructClass> sources = JobLogic.Instance.GetSourcesAndDependencies(hotFolder);
            try
            {
                // The loop ends because every visited item is removed from sources, whether it is
                // skipped, queued or fails; an exception outside the per-item handler breaks out
                // instead.
                while (sources.Count != 0)
                {
                    int idx = 0;
                    try
                    {
                        // Iterates over a copy so sources can be changed inside the loop; each
                        // pass handles at most 24 files before a fresh copy is taken.
                        foreach (ContainerListStructClass item in sources.ToList())
                        {
                            bool remove = false;
                            if (idx >= 24) break;
                            
                            idx++;
                            if (Ftp.IsFtp(item.Container))
                            {
                                item.Container = item.Container.Replace(":\\", "://");
                                item.Container = item.Container.Replace("\\", "/");
                            }

                            // For C:\hot\clip.mp4 the container is clip.mp4 and oldLocation is
                            // C:\hot once the trailing separator is trimmed.
                            string container = Path.GetFileName(item.Container);
                            string oldLocation = item.Container.Replace(container, "").TrimEnd('/', '\\');

                            if (item.Container.ToLower().EndsWith(".ismv") || item.Container.ToLower().EndsWith(".ismc"))
                            {
                                sources.Remove(item);
                                remove = true;
                            }
                            else
                            {
                                // Existing hot folder item records for this file decide whether
                                // the file is skipped; all comparisons below ignore case.
                                Dictionary<long, HotFolderItem> items = JobLogic.Instance.GetHotFolderItemsForFile(oldLocation, container, hotFolder.Subfolders, hotFolder.TemplateName, hotFolder.ForeignKeyApplied, hotFolder.Id);
                                bool inProcess = JobLogic.Instance.CheckIfJobsInQueueOrProcessingStatusForHotFolderFile(oldLocation, container, hotFolder.Subfolders);
                                foreach (KeyValuePair<long, HotFolderItem> jobItem in items)
                                {
                                    if (jobItem.Value.OldLocation.ToLower().Equals(oldLocation.ToLower()) &&
                                        jobItem.Value.Container.ToLower().Equals(container.ToLower()))
                                    {
                                        // A record at the same location and name blocks the file
                                        // only while a job for it is still queued or processing.
                                        if (inProcess)
                                        {
                                            sources.Remove(item);
                                            remove = true;
                                            break;
                                        }
                                    }
                                    if (jobItem.Value.HashCode == item.HashCode)
                                        // file already processed but maybe left on same place
                                    {
                                        sources.Remove(item);
                                        remove = true;
                                        break;
                                    }
                                    // A record with no hash can only be matched by location and
                                    // name, and any such match skips the file.
                                    if (jobItem.Value.HashCode == null && jobItem.Value.OldLocation.ToLower().Equals(oldLocation.ToLower()) &&
                                        jobItem.Value.Container.ToLower().Equals(container.ToLower()))
                                    {
                                        sources.Remove(item);
                                        remove = true;
                                        break;
                                    }
                                }
                                if (items != null) items.Clear();
                            }

                            // The job is saved with the current HotFolder property's credentials,
                            // template and priority, not with the hotFolder argument.
                            if (!remove)
                            {
                                try
                                {
                                    JobContract job = JobLogic.Instance.SaveJob(HotFolder.UserName, HotFolder.UserPass, item.Container, HotFolder.TemplateName, "", false, false, true, DateTime.Now,
                                    HotFolder.Priority);

                                    // A null job or a non-positive id adds nothing to the queue
                                    // and writes no record, but the file is still removed from
                                    // sources.
                                    if (job != null && job.JobId > 0)
                                    {
                                        AddNewJob(job.JobId, new JobIdClass { HashCode = item.HashCode, Container = item.Container });
                                        string msg = string.Empty;

                                        var hotFolderItem = new HotFolderItemContract();
                                        var containerName = Path.GetFileName(item.Container);
                                        // Cuts the file name off the end to get the folder part
                                        // stored as HotFolderPath.
                                        string oldPath = item.Container.Trim().Remove(item.Container.Length - containerName.Length);
                                        char[] trimChars = { '/', '\\' };
                                        oldPath = oldPath.TrimEnd(trimChars);
                                        hotFolderItem.Id = 0;
                                        hotFolderItem.HotFolderPath = oldPath;
                                        hotFolderItem.Container = containerName;
                                        hotFolderItem.NewLocation = HotFolder.SuccessPath ?? string.Empty;
                                        hotFolderItem.TemplateName = HotFolder.TemplateName;
                                        hotFolderItem.JobId = job.JobId;
                                        hotFolderItem.JobStatus = "";
                                        hotFolderItem.Status = "In Queue";
                                        hotFolderItem.HashCode = item.HashCode;
                                        hotFolderItem.HotFolderId = hotFolder.Id;
                                        if (!JobLogic.Instance.SaveHotFolderItem(hotFolderItem, ref msg))
                                        {
                                            // The throw is caught just below, so a failed record
                                            // save only logs the error; the job already created
                                            // and queued stays in place.
                                            throw new Exception("Execution of stored procedure SaveHotFolderItem is failed");
                                        }
                                    }
                                    sources.Remove(item);
                                }
                                catch (Exception err)
                                {
                                    EventLogger.WriteToEventLog("Exception from SaveJob : " + err.Message + " : " + err.StackTrace, "Single Hotfolder Manager",
                                        EventLogEntryType.Error, Resource.EventViewerFolder);
                                    sources.Remove(item);
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        EventLogger.WriteToEventLog("SingleHotFolderManager sources error:> " + err.Message, "Hot Folder", EventLogEntryType.Error, Resource.EventViewerFolder);
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                EventLogger.WriteToEventLog("SingleHotFolderManager error:> " + err.Message, "Hot Folder", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            finally
            {
                // Runs after every exit path so the source list is handed back to JobLogic to
                // clear.
                JobLogic.Instance.ClearCollections(ref sources);
            }
        }

        /// <summary>
        /// Orders sort values by HotFolder.SortMode. Descending modes negate an invariant-culture
        /// string compare. Size modes parse both values as longs and compare the sign of their
        /// difference. Other modes sort ascending, so date strings in yyyyMMddHHmmss sort in time
        /// order because their digits have a fixed width.
        /// </summary>
        private int HotfolderItemsComparer(KeyValuePair<long, string> x, KeyValuePair<long, string> y)
        {
            switch ((HotfolderSortMode)HotFolder.SortMode)
            {
                case HotfolderSortMode.FILE_DATE_NEW:
                case HotfolderSortMode.FILE_NAME_DESCENDING:
                case HotfolderSortMode.SOURCE_DATE_NEW:
                    return -string.Compare(x.Value, y.Value, StringComparison.InvariantCulture);

                case HotfolderSortMode.FILE_SIZE_ASC:
                    return Math.Sign(long.Parse(x.Value) - long.Parse(y.Value));

                case HotfolderSortMode.FILE_SIZE_DESC:
                    return -Math.Sign(long.Parse(x.Value) - long.Parse(y.Value));

                case HotfolderSortMode.NONE:
                case HotfolderSortMode.FILE_DATE_OLD:
                case HotfolderSortMode.FILE_NAME_ASCENDING:
                case HotfolderSortMode.SOURCE_DATE_OLD:
                default:
                    return string.Compare(x.Value, y.Value, StringComparison.InvariantCulture);
            }
        }

        /// <summary>
        /// Builds the string that HotfolderItemsComparer compares: creation time for FILE_DATE
        /// modes, last write time for SOURCE_DATE modes, byte length for size modes, otherwise the
        /// file name.
        /// </summary>
        private string GetSortValue(string filePath)
        {
            string sortValue;
            switch ((HotfolderSortMode)HotFolder.SortMode)
            {
                case HotfolderSortMode.FILE_DATE_OLD:
                case HotfolderSortMode.FILE_DATE_NEW:
                    sortValue = GetDateTimeStamp(filePath, true);
                    break;
                
                case HotfolderSortMode.SOURCE_DATE_OLD:
                case HotfolderSortMode.SOURCE_DATE_NEW:
                    sortValue = GetDateTimeStamp(filePath, false);
                    break;

                case HotfolderSortMode.FILE_SIZE_ASC:
                case HotfolderSortMode.FILE_SIZE_DESC:
                    sortValue = GetFileSize(filePath);
                    break;

                case HotfolderSortMode.NONE:
                case HotfolderSortMode.FILE_NAME_ASCENDING:
                case HotfolderSortMode.FILE_NAME_DESCENDING:
                default:
                    sortValue = Path.GetFileName(filePath);
                    break;
            }
            
            return sortValue;
        }

        /// <summary>
        /// The path must parse as an absolute Uri; an ftp scheme asks the Ftp helper, and anything
        /// else is read as a local file's length.
        /// </summary>
        private static string GetFileSize(string filePath)
        {
            var fileUri = new Uri(filePath);
            return fileUri.Scheme == "ftp" ? Ftp.GetFileSize(fileUri) : new FileInfo(filePath).Length.ToString();
        }

        /// <summary>
        /// Local times are formatted with fixed-width fields so plain string order matches time
        /// order; FTP paths take their stamp from the Ftp helper.
        /// </summary>
        private static string GetDateTimeStamp(string filePath, bool creationDate)
        {
            string result;
            var fileUri = new Uri(filePath);
            if (fileUri.Scheme == "ftp")
                result = Ftp.GetDateTimeStamp(fileUri);
            else
            {
                var dt = creationDate ? File.GetCreationTime(filePath) : File.GetLastWriteTime(filePath);
                result = dt.ToString("yyyyMMddHHmmss");
            }

            return result;
        }
        /// <summary>
        /// Dictionary.Add throws on a job id that is already present, so a duplicate id never
        /// reaches the sorted list. The new entry is placed according to the sort mode and then
        /// pushed to the database order.
        /// </summary>
        private void AddNewJob(long jobId, JobIdClass job)
        {
            listOfQueued.Add(jobId, job);
            switch ((HotfolderSortMode)HotFolder.SortMode)
            {
                // NONE puts the newest job at the front without sorting.
                case HotfolderSortMode.NONE:
                    sortedListOfQueued.Insert(0, new KeyValuePair<long, string>(jobId, GetSortValue(job.Container)));
                    break;

                // The enum's zero value gets an empty sort value and goes at the end without
                // re-sorting the list.
                case default(HotfolderSortMode):
                    sortedListOfQueued.Add(new KeyValuePair<long, string>(jobId, ""));
                    break;

                case HotfolderSortMode.FILE_NAME_ASCENDING:
                case HotfolderSortMode.FILE_NAME_DESCENDING:
                case HotfolderSortMode.FILE_DATE_OLD:
                case HotfolderSortMode.FILE_DATE_NEW:
                case HotfolderSortMode.SOURCE_DATE_OLD:
                case HotfolderSortMode.SOURCE_DATE_NEW:
                case HotfolderSortMode.FILE_SIZE_ASC:
                case HotfolderSortMode.FILE_SIZE_DESC:
                default:
                    // All other modes append the job and re-sort the whole list, which reads each
                    // existing sort value again through the comparer.
                    sortedListOfQueued.Add(new KeyValuePair<long, string>(jobId, GetSortValue(job.Container)) );
                    sortedListOfQueued.Sort(HotfolderItemsComparer);
                    break;
            }
            ResortListOfQueued(jobId); 
            EventLogger.WriteToEventLog("Job created with Id: " + jobId.ToString(), "Hot Folder", EventLogEntryType.Information, Resource.EventViewerFolder);
        }

        /// <summary>
        /// Calls SwapJobOrder for each entry after the new job, starting with the last one. For a
        /// list [A, new, B, C] it swaps the new job with C and then with B. The error message is
        /// collected but not checked.
        /// </summary>
        private void ResortListOfQueued(long jobId)
        {
            int oldPosition = sortedListOfQueued.FindIndex(pair => pair.Key == jobId);

            string errorMessage = string.Empty;
            for (int i = sortedListOfQueued.Count - 1; i > oldPosition; i--)
            {
                JobLogic.Instance.SwapJobOrder(jobId, sortedListOfQueued[i].Key, ref errorMessage);
            }
        }

        /// <summary>
        /// Only queues the id under the lock; the worker removes it from listOfQueued and
        /// sortedListOfQueued after its next scan ends.
        /// </summary>
        public void DeleteFromListOfQueuened(long jobId)
        {
            lock (listOfToBeDeletedFromQueueMutex)
            {
                try
                {
                    listOfToBeDeletedFromQueue.Add(jobId);
                }
                catch (Exception err)
                {
                    EventLogger.WriteToEventLog("DeleteFromListOfQueuened error:> " + err.Message, "Hot Folder", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }
        }

        /// <summary>
        /// Returns 1 when a new worker thread was started, -1 when starting it failed, and 0 when
        /// the previous worker is still running, so calling this repeatedly never runs two scans at
        /// once.
        /// </summary>
        public int ProcessHotFolder()
        {

            int result = 0;
            if (hotFolderManager == null ||
                ((hotFolderManager.ThreadState == System.Threading.ThreadState.Stopped || hotFolderManager.ThreadState == System.Threading.ThreadState.Unstarted
                  || hotFolderManager.ThreadState == System.Threading.ThreadState.Aborted) && !hotFolderManager.IsAlive))
            {
                try
                {
                    hotFolderManager = new Thread(HotFolderManagerThreadFunction);
                    hotFolderManager.Start();
                    result = 1;
                }
                catch (Exception err)
                {
                    result = -1;
                    EventLogger.WriteToEventLog("ProcessHotFolder error:> " + err.Message, "Hot Folder", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }
            return result;

        }

        /// <summary>
        /// Stops the running worker, if any; any exception from the abort is logged and not
        /// rethrown.
        /// </summary>
        public void DeleteHotFolder()
        {
            if (hotFolderManager == null) return;
            try
            {
                hotFolderManager.Abort();
            }
            catch (Exception err)
            {
                EventLogger.WriteToEventLog("DeleteHotFolder error:> " + err.Message, "Hot Folder", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }


        #endregion

    }
}
