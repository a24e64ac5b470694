/*
 * Writes an MD5 checksum file (.md5) beside a job's container and beside each dependency the job
 * layer lists for it, then marks the job as hashed. BackgroundMD5HashCreator takes the job as a
 * plain object and casts it to JobContract. It asks JobLogic for the dependencies and hashes each
 * file through CreateMD5HashAtSpecifiedLocation. It then reloads the job, sets its flag and saves
 * it. The single instance is created lazily on first access.
 */
using System;
using System.IO;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using System.Diagnostics;

namespace IXMEBEX.Aurora.MasterController.Business.MD5HashWorker
{
    public class MD5HashLogic
    {
        private static MD5HashLogic instance;

        private MD5HashLogic()
        {
        }

        public static MD5HashLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MD5HashLogic();
                }

                return instance;
            }
        }

        #region Create MD5Hash

        /// <summary>
        /// Creates the MD5 hash files for the job's container and its dependencies
        /// </summary>
        /// <param name="jobContractObj"></param>
        public void BackgroundMD5HashCreator(object jobContractObj)
        {
            string md5Hash = string.Empty;
            // A non-JobContract argument throws InvalidCastException here, before any file is
            // touched.
            JobContract jobContract = (JobContract)jobContractObj;
            string fullContainetrPath = Path.Combine(jobContract.ContainerPath, jobContract.ContainerName);
            string errorMsg = "";
            //Getting file dependencies
            ContainerListStructClass containerNameListStructClass = JobLogic.Instance.GetFileDependenciesFromContainer(fullContainetrPath);

            CreateMD5HashAtSpecifiedLocation(jobContract.ContainerPath, fullContainetrPath);
            // Dependency entries are full file paths, so each checksum file lands in that
            // dependency's own directory, not in ContainerPath.
            if (containerNameListStructClass.Dependencies.Count > 0)
            {
                FileInfo dependencyFile;
                foreach (string containerName in containerNameListStructClass.Dependencies)
                {
                    dependencyFile = new FileInfo(containerName);
                    CreateMD5HashAtSpecifiedLocation(dependencyFile.DirectoryName, containerName);
                }
            }
            // The job is read again by id and only IsMD5HashProcessed is changed before saving.
            // The flag is set even when some files did not exist and were skipped.
            JobContract jobDetails = JobLogic.Instance.GetJobInfo(jobContract.JobId);
            jobDetails.IsMD5HashProcessed = true;
            JobLogic.Instance.UpdateJob(jobDetails, ref errorMsg);

            // UpdateJob reports failure through errorMsg instead of throwing, so a non-empty
            // message is logged and the method still ends normally.
            if (errorMsg.Length > 0)
            {
                EventLogger.WriteToEventLog("JobID: " + Convert.ToString(jobContract.JobId) + ", error while updating the JobContract " + errorMsg, "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

         }

        /// <summary>
        /// Returns the file's hash, or an empty string when the file does not exist, in which case
        /// nothing is written.
        /// </summary>
        private string CreateMD5HashAtSpecifiedLocation(string location, string fullContainerPath)
        {
            string hash = string.Empty;
            FileInfo containername = new FileInfo(fullContainerPath);
            if (containername.Exists)
            {
                hash = HashExtensions.GetMd5HashFromFile(fullContainerPath);
                // The checksum file name is the lowercased file name with every occurrence of the
                // lowercased extension removed, plus ".md5". For example, "Data.ZIP" becomes
                // "data.zip", then "data", then "data.md5".
                FileInfo md5File = new FileInfo(Path.Combine(location, (containername.Extension.Length > 0 ? containername.Name.ToLower().Replace(containername.Extension.ToLower(), "") : containername.Name.ToLower()) + ".md5"));
                // An existing checksum file is kept as it is, even if its contents differ from the
                // hash just computed.
                if (!md5File.Exists)
                {

                    using (StreamWriter sw = new StreamWriter(Path.Combine(location, (containername.Extension.Length > 0 ? containername.Name.ToLower().Replace(containername.Extension.ToLower(), "") : containername.Name.ToLower()) + ".md5"), false))
                    {
                      sw.WriteLine(hash);
                      sw.Close();
                        sw.Dispose();
                    }
                }
            }
            return hash;
        }
        #endregion
    }
}
