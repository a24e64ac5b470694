/*
 * Every 15 seconds, scans the folder tree of each DXW configuration and, for each subfolder that
 * has no matching index yet, writes a .dxw index listing its audio and video clips and records it
 * through JobLogic. Start creates the repeating timer. CheckDXWFiles runs on each tick, pauses the
 * timer while it works so passes do not overlap, and holds dxwGen_mutex for the whole pass.
 * JobLogic supplies the configurations and, through a ref dictionary, the clip containers grouped
 * by subfolder path. createOrUpdateDXWFile writes the index to disk before the entry is added, so
 * a failed write leaves no record.
 */
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;

namespace IXMEBEX.Aurora.MasterController.Business.External
{
    public class DXWFileGenerationManager
    {
        private static DXWFileGenerationManager _instance;
        private Timer checkTimer;

        public static DXWFileGenerationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DXWFileGenerationManager();
                }
                return _instance;
            }
        }

        public void Start()
        {
            try
            {
                checkTimer = new Timer();
                // 15000 ms is 15 s between passes. AutoReset keeps its default, so the timer
                // repeats until CheckDXWFiles disables it.
                checkTimer.Interval = 15000;
                checkTimer.Elapsed += new ElapsedEventHandler(this.CheckDXWFiles);
                checkTimer.Start();
            }
            catch (Exception ex)
            {
                // On failure the error is logged and Start returns without rethrowing.
                EventLogger.WriteToEventLog(ex.Message, @"DXWFilesGeneration", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// These values are compared with configuration.LocationPreference: 0 writes the index
        /// beside the clips, and 1 writes it under UserDefinedFolderPath.
        /// </summary>
        private const int originalLocation = 0;
        private const int userDefinedLocation = 1;
        /// <summary>
        /// Serializes whole scan passes so that two passes never write indexes at the same time.
        /// </summary>
        private object dxwGen_mutex = new object();

        private void CheckDXWFiles(object source, ElapsedEventArgs e)
        {
            // Disabling first stops the repeating timer from starting another pass while this one
            // runs. The finally block re-enables it, which restarts the 15 s wait.
            checkTimer.Enabled = false;

            try
            {
                List<DXWConfigurationContract> configurations = JobLogic.Instance.GetDXWConfigurations();

                lock (dxwGen_mutex)
                {
                    foreach (DXWConfigurationContract configuration in configurations)
                    {
                        Dictionary<string, List<ContainerListStructClass>> subFoldersContainerDictionary = new Dictionary<string, List<ContainerListStructClass>>();
                        // The loop below reads each subfolder's containers from the dictionary
                        // that this call fills through ref.
                        List<ContainerListStructClass> containers = JobLogic.Instance.GetDxwFiles(configuration.FolderPath, configuration.Id, true, configuration.RegExForVideoFiles, configuration.RegExForAudioFiles, ref subFoldersContainerDictionary);
                        foreach (string folderSubFolder in subFoldersContainerDictionary.Keys)
                        {
                            bool hasDXW = false;
                            string dxwFileName = string.Empty;
                            DXWFileContract dxwFileContract = new DXWFileContract();
                            subFoldersContainerDictionary.TryGetValue(folderSubFolder, out containers);

                            string subFolderFileName = string.Empty;
                            string folderMd5 = HashExtensions.GetMD5HashCode(folderSubFolder);
                            // Takes the last path segment. If the separator is \, C:\clips\Run1
                            // gives Run1. With no separator, LastIndexOf returns -1 and the whole
                            // string is kept.
                            string folderName = folderSubFolder.Substring(folderSubFolder.LastIndexOf(PathExtensions.GetDirectorySeparatorForPath(folderSubFolder)) + 1);

                            // The index name is <MD5 of full subfolder path>-<last
                            // segment>-<config id>.dxw, for example ...-Run1-7.dxw. Folders with
                            // the same name under different parents therefore get different file
                            // names.
                            string originalDxwFileName = folderMd5 + "-" + folderName + "-" + configuration.Id + ".dxw";

                            bool checkClipsForUserDefined = false;
                            // For user-defined storage, an index that already exists at the target
                            // means this subfolder is done, so it is skipped entirely.
                            if (configuration.LocationPreference == userDefinedLocation)
                            {
                                string dxwFilePathCheck = string.Concat(configuration.UserDefinedFolderPath, PathExtensions.GetDirectorySeparatorForPath(folderSubFolder), originalDxwFileName);
                                if (Ftp.IsFileExists(dxwFilePathCheck, "V4", ""))
                                {
                                    checkClipsForUserDefined = true;
                                    continue;
                                }
                                else
                                    checkClipsForUserDefined = false;
                            }

                            if (containers != null && containers.Count > 0)
                            {
                                foreach (ContainerListStructClass container in containers)
                                {
                                    string containerPath = container.Container;
                                    dxwFileName = Path.GetFileName(containerPath);

                                    string currentFolderName = folderSubFolder.Substring(folderSubFolder.LastIndexOf(PathExtensions.GetDirectorySeparatorForPath(folderSubFolder)) + 1);
                                    string dxwFileNameCheck = folderMd5 + "-" + currentFolderName + "-" + configuration.Id + ".dxw";
                                    // An existing .dxw counts only if its name matches the
                                    // expected name for this folder and configuration. Other .dxw
                                    // files fall through to the prefix checks below.
                                    if (containerPath.EndsWith(".DXW") || containerPath.EndsWith(".dxw"))
                                    {
                                        if (dxwFileName.Equals(dxwFileNameCheck, StringComparison.OrdinalIgnoreCase))
                                        {
                                            hasDXW = true;
                                            dxwFileName = Path.GetFileName(containerPath);
                                            continue;
                                        }
                                    }

                                    string createDateTime = container.CreationDateTime;
                                    // Container names carry a video- or audio- prefix, which is
                                    // stripped before the name goes into the index. Entries with
                                    // neither prefix are left out. Each clip's creation time is
                                    // hashed and appended, building a fingerprint of the folder's
                                    // content.
                                    if (containerPath.StartsWith("video-"))
                                    {
                                        subFolderFileName += HashExtensions.GetMD5HashCode(createDateTime);
                                        string videoFile = containerPath.Substring("video-".Length);
                                        dxwFileContract.VideoFiles.Add(videoFile);
                                    }
                                    if (containerPath.StartsWith("audio-"))
                                    {
                                        subFolderFileName += HashExtensions.GetMD5HashCode(createDateTime);
                                        string audioFile = containerPath.Substring("audio-".Length);
                                        dxwFileContract.AudioFiles.Add(audioFile);
                                    }
                                }

                                // Only audio is sorted. Video entries keep the order in which the
                                // containers arrived.
                                dxwFileContract.AudioFiles.Sort();

                                // HashCode is the MD5 of the concatenated per-clip hashes, so it
                                // changes when clips are added, removed or arrive in a different
                                // order.
                                dxwFileContract.HashCode = HashExtensions.GetMD5HashCode(subFolderFileName);

                                // For user-defined storage, a local .dxw match is ignored. hasDXW
                                // takes the earlier remote check instead, which is false here
                                // because a file found there already skipped this subfolder.
                                if (configuration.LocationPreference == 1)
                                {
                                    hasDXW = checkClipsForUserDefined;
                                }

                                if (!hasDXW)
                                {
                                    dxwFileContract.DxwConfigId = configuration.Id;

                                    string currentFolderName = folderSubFolder.Substring(folderSubFolder.LastIndexOf(PathExtensions.GetDirectorySeparatorForPath(folderSubFolder)) + 1);

                                    dxwFileName = folderMd5 + "-" + currentFolderName + "-" + configuration.Id + ".dxw";
                                    if (configuration.LocationPreference == originalLocation)
                                    {
                                        dxwFileContract.DxwFilePath = folderSubFolder + PathExtensions.GetDirectorySeparatorForPath(folderSubFolder) + dxwFileName;
                                    }
                                    else
                                    {
                                        // Every user-defined index goes directly into
                                        // UserDefinedFolderPath. Names stay distinct through the
                                        // MD5 and id, not through subfolders.
                                        dxwFileContract.DxwFilePath = configuration.UserDefinedFolderPath + PathExtensions.GetDirectorySeparatorForPath(folderSubFolder) + dxwFileName;
                                    }
                                    // The file is written before the entry is recorded. If the
                                    // write throws, no entry is added, the error is logged and the
                                    // scan continues with the remaining subfolders.
                                    try
                                    {
                                        createOrUpdateDXWFile(dxwFileContract.DxwFilePath, dxwFileContract, true);
                                        JobLogic.Instance.AddDXWFileEntry(dxwFileContract);
                                    }
                                    catch (Exception ex)
                                    {
                                        EventLogger.WriteToEventLog("CheckDXWFiles error:> " + ex.Message + "\n" + ex.StackTrace, @"Check For DXW Files", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while loading configurations or scanning ends the whole pass. The
                // finally block still re-enables the timer, so the next tick tries again.
                EventLogger.WriteToEventLog("CheckDXWFiles error:> " + ex.Message + "\n" + ex.StackTrace, @"Check For DXW Files", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            finally
            {
                checkTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the index with all audio clips first and then all video clips, each tagged by
        /// type, and writes the serialized text over any existing file at dxwFilePath. When
        /// isNewFile is false no Items are set, so an empty index is written. File.WriteAllText
        /// does not create folders, so a missing directory throws to the caller's catch. The return
        /// value is always false.
        /// </summary>
        private bool createOrUpdateDXWFile(string dxwFilePath, DXWFileContract dxwFileContract, bool isNewFile)
        {

            string dxwDirectory = Path.GetDirectoryName(dxwFilePath);
            string dxwFileName = Path.GetFileName(dxwFilePath);

            indexFile index = new indexFile();

            int audioFilesCount = dxwFileContract.AudioFiles.Count;
            int videoFilesCount = dxwFileContract.VideoFiles.Count;

            if (isNewFile)
            {
                // The array is sized for both lists. noOfItems is the shared write position across
                // both loops: 2 audio and 3 video clips fill slots 0–1, then 2–4.
                indexFileClip[] items = new indexFileClip[audioFilesCount + videoFilesCount];
                int noOfItems = 0;

                for (int i = 0; i < audioFilesCount; i++)
                {
                    var fileObj = new indexFileClip();
                    fileObj.file = dxwFileContract.AudioFiles.ElementAt(i);
                    fileObj.type = "Audio";
                    items[noOfItems] = fileObj;
                    noOfItems++;
                }
                for (int i = 0; i < videoFilesCount; i++)
                {
                    var fileObj = new indexFileClip();
                    fileObj.file = dxwFileContract.VideoFiles.ElementAt(i);
                    fileObj.type = "Video";
                    items[noOfItems] = fileObj;
                    noOfItems++;
                }

                index.Items = items;
            }

            string json = index.xmlSerialize();

            File.WriteAllText(dxwFilePath, json);

            return false;
        }
    }
}
