/*
 * Moves one file or container item from a source location to a destination, where either end may
 * be an FTP path, an HTTP(S) path or a local path. Callers get the shared instance from
 * GetInstance, call InitializeMoveParameters to store the endpoints, then call MoveFile, which
 * reads those stored fields. MoveFile copies through AuroraPath.CopyFile and deletes the source
 * item only after the copy reports success. Any exception is written to the event log and reported
 * to the caller as false.
 */
using IXMEBEX.Aurora.Shared.Errors;
using sShared = IXMEBEX.Aurora.Shared;
using System;
using System.IO;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
namespace IXMEBEX.Aurora.MasterController.Business.FileWorker
{
    public class FileLogic: IFileLogic
    {
        /// <summary>
        /// Created on first GetInstance call and then reused, so every caller shares the same
        /// stored move parameters.
        /// </summary>
        private static FileLogic _instance;

        private string _source;
        private string _destination;
        private string _containerName;
        #region private methods

        /// <summary>
        /// Private so that instances come only from GetInstance.
        /// </summary>
        private FileLogic()
        {
        }

        #endregion

        #region Instance
        public static FileLogic GetInstance()
        {
            if (_instance == null)
            {
                _instance = new FileLogic();
            }
            return _instance;
        }

        public void InitializeMoveParameters(string source,string destination,string containerName)
        {
            string sourceWithCredentials = source;
            string destinationWithCredentials = destination;
            if (source.StartsWith("ftp://"))
            {
                if (JobLogic.Instance.IsFileNeedsCredentials(source))
                {
                    sourceWithCredentials = JobLogic.Instance.GetPathWithCredentials(source);
                }
            }
            if (source.StartsWith("http://") || source.StartsWith("https://"))
            {
                if (JobLogic.Instance.IsFileNeedsCredentials(source))
                {
                    sourceWithCredentials = JobLogic.Instance.GetS3PathWithCredential(source);
                }
            }

            if (destination.StartsWith("ftp://"))
            {
                if (JobLogic.Instance.IsFileNeedsCredentials(destination))
                {
                    destinationWithCredentials = JobLogic.Instance.GetPathWithCredentials(destination);
                }

            }
            if (destination.StartsWith("http://") || destination.StartsWith("https://"))
            {
                if (JobLogic.Instance.IsFileNeedsCredentials(destination))
                {
                    destinationWithCredentials = JobLogic.Instance.GetS3PathWithCredential(destination);
                }
            }
            // These fields replace any earlier values, so this call must come before each
            // MoveFile.
            this._source = sourceWithCredentials;
               this._destination = destinationWithCredentials;
            this._containerName = containerName;
        }
        #endregion

        #region Public Methods
        public Boolean MoveFile()
        {
            bool isSuccess = true;
            try
            {
                bool isfilecopied = false;
                isfilecopied = sShared.AuroraPath.CopyFile(_source, _destination, _containerName, "", "", "V4", "V4");
                // If CopyFile returns false, nothing is deleted and the method still returns true.
                if (isfilecopied)
                {
                    // The deleted item is the source path combined with the container name, the
                    // same item just copied.
                    if (sShared.Ftp.IsFtp(System.IO.Path.Combine(_source, _containerName)))
                    {
                        sShared.Ftp.DeleteFile(new Uri(System.IO.Path.Combine(_source, _containerName)));
                    }
                    else
                    {
                        File.Delete(System.IO.Path.Combine(this._source , _containerName) );
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from either the copy or the delete lands here, and the inner
                // exception's message is appended to the logged text.
                isSuccess = false;
                var logDetails = ex.ToString();
                if (ex.InnerException != null)
                {
                    logDetails += " " + ex.InnerException.Message.ToString();
                }

                EventLogger.WriteToEventLog(logDetails, "FileLogic", System.Diagnostics.EventLogEntryType.Error,Resource.EventViewerFolder);
        }
            return isSuccess;
        }

        #endregion
    }
}
