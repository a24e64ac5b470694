using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.FileWorker;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.External
{
    /// <summary>
    /// Watches the hot folders: every 10 seconds each stored hot folder gets a pass of its own
    /// SingleHotFolderManager (new files become jobs); a deleted hot folder's manager is stopped.
    /// Also moves the containers of finished hot-folder jobs.
    /// </summary>
    public class HotFolderProcessor
    {
        private const int ProcessInterval = 10000;

        private static readonly HotFolderProcessor instance = new HotFolderProcessor();

        private readonly Dictionary<long, SingleHotFolderManager> managers = new Dictionary<long, SingleHotFolderManager>();

        private Timer timer;

        public static HotFolderProcessor Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Resets the items left in process by the last run and starts watching.
        /// </summary>
        public void Start()
        {
            JobLogic.Instance.HotFolderStartupReset();
            timer = new Timer(state => ProcessHotFolders(), null, 0, ProcessInterval);
        }

        /// <summary>
        /// One pass over the stored hot folders.
        /// </summary>
        public void ProcessHotFolders()
        {
            try
            {
                List<HotFolderContract> hotFolders = JobLogic.Instance.GetHotFolders();
                lock (managers)
                {
                    List<long> stored = new List<long>();
                    foreach (HotFolderContract hotFolder in hotFolders)
                    {
                        stored.Add(hotFolder.Id);
                        SingleHotFolderManager manager;
                        if (managers.TryGetValue(hotFolder.Id, out manager))
                        {
                            manager.HotFolder = hotFolder;
                        }
                        else
                        {
                            manager = new SingleHotFolderManager(hotFolder, null, null);
                            managers.Add(hotFolder.Id, manager);
                        }
                        manager.ProcessHotFolder();
                    }
                    foreach (long id in new List<long>(managers.Keys))
                    {
                        if (!stored.Contains(id))
                        {
                            managers[id].DeleteHotFolder();
                            managers.Remove(id);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Hot folder pass failed: " + ex.Message, "Hot Folder", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Stops watching the hot folder of that path.
        /// </summary>
        public void DeleteHotFolder(string hotFolderPath)
        {
            lock (managers)
            {
                foreach (KeyValuePair<long, SingleHotFolderManager> manager in new List<KeyValuePair<long, SingleHotFolderManager>>(managers))
                {
                    if (string.Equals(manager.Value.HotFolder.HotFolderPath, hotFolderPath, StringComparison.OrdinalIgnoreCase))
                    {
                        manager.Value.DeleteHotFolder();
                        managers.Remove(manager.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Moves a container, replacing a file of its name at the destination.
        /// </summary>
        public static bool MoveFile(string source, string destination)
        {
            return MoveFileSafety(source, destination, true, false);
        }

        /// <summary>
        /// Moves (keepSource: copies) a container; the source goes only after the copy is
        /// complete. Without overwrite, a file already at the destination is kept and the
        /// container gets the next free name. FTP and S3 locations go through FileLogic.
        /// </summary>
        public static bool MoveFileSafety(string source, string destination, bool overwrite, bool keepSource)
        {
            try
            {
                if (source.IsFtp() || source.IsHttp() || destination.IsFtp() || destination.IsHttp())
                {
                    int sourceNameStart = source.LastIndexOfAny(new[] { '/', '\\' }) + 1;
                    int destinationNameStart = destination.LastIndexOfAny(new[] { '/', '\\' }) + 1;
                    lock (instance)
                    {
                        FileLogic.GetInstance().InitializeMoveParameters(source.Substring(0, sourceNameStart), destination.Substring(0, destinationNameStart), source.Substring(sourceNameStart));
                        return FileLogic.GetInstance().MoveFile();
                    }
                }
                if (!overwrite && File.Exists(destination))
                {
                    destination = UNCPath.GetRenamedPath(destination);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(destination));
                File.Copy(source, destination, true);
                if (!keepSource)
                {
                    File.Delete(source);
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Moving " + source.GetPathWithoutCredentials() + " to " + destination.GetPathWithoutCredentials() + " failed: " + ex.Message, "Hot Folder", EventLogEntryType.Error, Resource.EventViewerFolder);
                return false;
            }
        }
    }
}
