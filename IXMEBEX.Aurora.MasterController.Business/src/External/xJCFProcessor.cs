/*
 * Watches the configured xJCF folder for dropped .xjcf files and turns each one into a saved job.
 * A copy is filed in InQueue when the job is saved, or in Errors when it fails. Start builds the
 * folder tree and then switches on a watcher that is created on first use. Each Created event runs
 * the handler, which deletes the dropped file when it finishes. Every path property reads
 * DefaultContainerPath from app settings again each time it is used.
 */
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.Shared.Jobs;

using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace IXMEBEX.Aurora.MasterController.Business.External
{
    public class xJCFProcessor
    {
        private static xJCFProcessor _instance;

        private FileSystemWatcher _xJCFWatcher;

        public static string InQueuePath
        {
            get
            {
                return Path.Combine(ConfigurationManager.AppSettings["DefaultContainerPath"], "xJCF\\InQueue");
            }
        }

        public static string CompletedPath
        {
            get
            {
                return Path.Combine(ConfigurationManager.AppSettings["DefaultContainerPath"], "xJCF\\Complete");
            }
        }

        public static string ErrorPath
        {
            get
            {
                return Path.Combine(ConfigurationManager.AppSettings["DefaultContainerPath"], "xJCF\\Errors");
            }
        }

        public static string xJCFRoot
        {
            get
            {
                return Path.Combine(ConfigurationManager.AppSettings["DefaultContainerPath"], "xJCF");
            }
        }

        /// <summary>
        /// Creates the single processor the first time this property is read and returns that same
        /// one afterwards.
        /// </summary>
        public static xJCFProcessor Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new xJCFProcessor();
                }
                return _instance;
            }
        }

        private FileSystemWatcher xJCFWatcher
        {
            get
            {
                if (_xJCFWatcher == null)
                {
                    _xJCFWatcher = new FileSystemWatcher();
                    // The watcher only sees .xjcf files directly in the root, so copies written
                    // into the InQueue and Errors subfolders do not raise the event again.
                    _xJCFWatcher.Filter = "*.xjcf";
                    _xJCFWatcher.IncludeSubdirectories = false;
                    _xJCFWatcher.Path = xJCFRoot;
                    _xJCFWatcher.Created += new FileSystemEventHandler(_xJCFWatcher_Created);
                }
                return _xJCFWatcher;
            }
        }

        /// <summary>
        /// Method fires when inbound file is dropped
        /// </summary>
        private void _xJCFWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // Waits ten seconds on the event's thread before the file is read.
            Thread.Sleep(10000);
            xJCF xjcf = null;
            try
            {
                xjcf = xJCF.Read(e.FullPath);
                string errorMessage = string.Empty;
                // A null result from SaveJob means the save failed, with the reason put into
                // errorMessage through ref. Throwing it sends that text to the catch block.
                if (JobLogic.Instance.SaveJob(xjcf.Username, xjcf.Password, xjcf.SourcePath, xjcf.Template, "", false, false, true, xjcf.CreateDate, 9, ref errorMessage) == null)
                {
                    throw new Exception(errorMessage);
                }
                // This runs only after SaveJob added the job, so a copy in InQueue means the job
                // was saved.
                xjcf.Write(Path.Combine(InQueuePath, e.Name));
            }
            catch (Exception ex)
            {
                // A null object means Read itself threw. Otherwise the parsed copy is written out
                // with Result set to "Error:" followed by the exception message.
                if (xjcf == null)
                {
                    // A drop that cannot be read is filed in Errors as it came.
                    File.Copy(e.FullPath, Path.Combine(ErrorPath, e.Name), true);
                }
                else
                {
                    xjcf.Result = "Error:" + ex.Message;
                    xjcf.Write(Path.Combine(ErrorPath, e.Name));
                }
            }
            finally
            {
                // The drop is deleted whether it succeeded or failed, so each file is handled at
                // most once.
                File.Delete(e.FullPath);
            }
        }

        private void CreateFolders()
        {
            if (!Directory.Exists(xJCFRoot))
            {
                Directory.CreateDirectory(xJCFRoot);
            }
            if (!Directory.Exists(ErrorPath))
            {
                Directory.CreateDirectory(ErrorPath);
            }
            if (!Directory.Exists(InQueuePath))
            {
                Directory.CreateDirectory(InQueuePath);
            }
            if (!Directory.Exists(CompletedPath))
            {
                Directory.CreateDirectory(CompletedPath);
            }
        }

        public void Start()
        {
            // The folders must exist first, because the watcher is built on the next line and
            // setting its Path to a missing directory throws.
            CreateFolders();
            xJCFWatcher.EnableRaisingEvents = true;
        }
    }
}
