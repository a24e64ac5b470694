/*
 * Runs comparisons between the XML reports of a reference job and a downstream job, driving each
 * XmlCompare through its status events. Callers feed report XML in through SetNeeds and ask which
 * job ids still lack a report through GetNeeds. Once a job holds both documents it reports READY,
 * and the scheduler queues its Run on the thread pool. Progress is forwarded through
 * UpdateHandler, and ERROR, CANCELED or COMPLETED outcomes go through CompleteHandler before the
 * job leaves the shared list. The fingerprint wrapper below is called by XmlCompare while it
 * compares stream nodes.
 */
namespace ResultAnalytics.ResultComparison
{
    using System;
    using System.Collections.Generic;
    using ConcurentCollection;
    using System.Linq;
    using System.Threading;
    using IXMEBEX.Aurora.Shared.ResultComparison;

    /// <summary>
    /// Represents class for comparing results of jobs
    /// </summary>
    public class CompareScheduler
    {
        #region Public Members

        /// <summary>
        /// Represents "Complete" event
        /// </summary>
        public event OnComplete CompleteHandler;

        /// <summary>
        /// Represents "Update" event
        /// </summary>
        public event OnUpdate UpdateHandler;

        /// <summary>
        /// Add comparison for specified jobs.
        /// </summary>
        /// <param name="refId">refid</param>
        /// <param name="dwnstrId">dwnstrId</param>
        /// <param name="usedCnt">usedCnt</param>
        /// <returns>job id</returns>
        public string Add(int refId, int dwnstrId, int usedCnt)
        {
            // create new job
            var job = new XmlCompare(refId, dwnstrId, usedCnt);

            // subscrabe to status event
            job.UpdateHandler += this.StatusUpdated;

            // add to list
            this.jobList.Add(job);

            // The id is built from the three arguments, so Add(12, 34, 2) returns "12-34-2". Two
            // Adds with the same arguments share one id.
            return job.CompareId;
        }
        #endregion

        #region Service
        /// <summary>
        /// Callback function
        /// </summary>
        /// <param name="src">source of event</param>
        private void StatusUpdated(XmlCompare src)
        {
            // Runs on whichever thread changed the job status. That is the SetNeeds caller for
            // READY, the Cancel caller for a CANCELED job that was not running, and a thread-pool
            // thread while Run is working.
            switch (src.Status)
            {
                case ComparisonJobStatus.ERROR:
                case ComparisonJobStatus.CANCELED:
                case ComparisonJobStatus.COMPLETED:
                    if (this.CompleteHandler != null)
                    {
                        // GetResult gives XML only for COMPLETED, so ERROR and CANCELED handlers
                        // receive an empty string.
                        this.CompleteHandler(src.CompareId, src.Status, src.GetResult());
                    }

                    // remove from list
                    this.jobList.Remove(src);
                    // After removal the job is no longer reached by SetNeeds, GetNeeds or Cancel.
                    break;
                case ComparisonJobStatus.READY:
                    // run result comparison
                    ThreadPool.QueueUserWorkItem(src.Run);
                    break;
                // ChangePercentage reasserts RUNNING at every step, so this fires at 1, 10, 25,
                // 45, 65, 75, 95 and 100 percent.
                case ComparisonJobStatus.RUNNING:
                    if (this.UpdateHandler != null)
                    {
                        this.UpdateHandler(src.CompareId, src.Percentage);
                    }

                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Fields

        // list of comparison jobs
        private ConcurentList<XmlCompare> jobList = 
            new ConcurentList<XmlCompare>();
        #endregion

        #region Constructor
        public CompareScheduler()
        {
            // The field initializer has already run before this check.
            if (this.jobList == null)
            {
                throw new TypeInitializationException(
                                    "ResultComparison.CompareScheduler",
                                    new Exception("Queues alocation error"));
            }
        }
        #endregion

        #region Event structure

        /// <summary>
        /// Complete delegate
        /// </summary>
        /// <param name="compareId">compare id</param>
        /// <param name="status">comparsion status</param>
        /// <param name="xmlResult">compare result</param>
        public delegate void OnComplete(string compareId, 
                ComparisonJobStatus status, 
                string xmlResult);

        /// <summary>
        /// Update delegate
        /// </summary>
        /// <param name="compareId">compare id</param>
        /// <param name="percentage">percentage completed</param>
        public delegate void OnUpdate(string compareId, int percentage);
        #endregion

        #region NeededData
        /// <summary>
        /// Provide needed data for job
        /// </summary>
        /// <param name="jobId">jodId</param>
        /// <param name="xml">xml result</param>
        /// <returns>true of some of job is used by this job</returns>
        public bool SetNeeds(int jobId, string xml)
        {
            // The answers are ANDed. A job that is not WAITING, or that uses neither id, answers
            // true, so false means a waiting job could not load this XML.
            bool ret = true;
            this.jobList.Find(f =>
            {
                ret &= f.SetNeeds(jobId, xml);

                // from ConcurentList
                return !ret;
            });
            return ret;
        }

        /// <summary>
        /// Gets needed Job ids
        /// </summary>
        /// <returns>list of job ids</returns>
        public List<int> GetNeeds()
        {
            List<int> ret = new List<int>();
            this.jobList.ForEach(f =>
            {
                ret.AddRange(f.GetNeeds());
            });
            // Jobs can share ids. For example, jobs (1,2) and (1,3) with nothing loaded give
            // 1,2,1,3, which is reduced to 1,2,3.
            return ret.Distinct().ToList();
        }
        #endregion

        #region Cancel
        /// <summary>
        /// Stops every job using this id on either side. A job that is not running turns CANCELED
        /// at once, while a running job stops at its next percentage checkpoint.
        /// </summary>
        public void Cancel(int jobId)
        {
            this.jobList.ForEach(f =>
            {
                if (f.refId == jobId
                || f.dwnId == jobId)
                {
                    f.ForceStop();
                }
            });
        }

        /// <summary>
        /// Only the job whose compare id matches is stopped.
        /// </summary>
        public void Cancel(string compareId)
        {
            this.jobList.Find(f =>
            {
                if (f.CompareId == compareId)
                {
                    f.ForceStop();
                    return true;
                }

                return false;
            });
        }

        /// <summary>
        /// Every job in the list is stopped.
        /// </summary>
        public void Cancel()
        {
            jobList.ForEach(f =>
            {
                f.ForceStop();
            });
        }
        #endregion
    }

    #region FingerPrint compare part
    internal class FingerprintCompareWrapper
    {
        [System.Runtime.InteropServices.DllImport("AudioFingerprint.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        private static extern int CompareAudioFingerprints([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string TestPath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string RefPath, double SsimLimit, Int64 MAX_DISTANCE);

        /// <summary>
        /// Each pair holds a job id and a MID value, which together select a fingerprint file path.
        /// </summary>
        public static bool CompareAudioFingerprints(KeyValuePair<int, int> referenceJob, KeyValuePair<int, int> downstreamJob)
        {
            string refFilePath = IXMEBEX.Aurora.MasterController.Data.JobProvider.JobProcess.Instance.GetFingerprintFilePath(referenceJob.Key, referenceJob.Value);
            string dwnFilePath = IXMEBEX.Aurora.MasterController.Data.JobProvider.JobProcess.Instance.GetFingerprintFilePath(downstreamJob.Key, downstreamJob.Value);

            // A missing file counts as a match, so XmlCompare removes any existing Fingerprint
            // node and adds no Mismatch node.
            if (string.IsNullOrEmpty(refFilePath.ToString()) || string.IsNullOrEmpty(dwnFilePath.ToString()))
            {
                // one of file don't exist
                return true;
            }

            int result = -1;
            try
            {
                // The downstream path is passed first and the reference path second.
                result = CompareAudioFingerprints(dwnFilePath, refFilePath, 0.89, Convert.ToInt64(1));
            }
            catch (Exception e)
            {
                // The result stays -1 when the call throws, so the comparison reports a mismatch.
                string exception = "CompareAudioFingerprints error occured: " + e.Message;
            }

            // 0 if audio fingerprint matches
            return result == 0;
        }

        /// <summary>
        /// When this returns false, XmlCompare skips fingerprint comparison entirely.
        /// </summary>
        public static bool AnalyticsCompareFingerprintsEnabled()
        {
            return IXMEBEX.Aurora.MasterController.Data.CommonProvider.CommonProcess.Instance.GetAnalyticsCompareFingerprintsEnabled();
        }
    }
    #endregion
}
