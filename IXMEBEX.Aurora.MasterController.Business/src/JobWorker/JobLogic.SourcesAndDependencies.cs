/*
 * Builds the lists of media containers and the files they depend on, which the job worker uses to
 * pick up work from hot folders. Smooth-streaming manifests (.ism) are read as XML and HLS
 * playlists (.m3u8) as text, recursing into nested manifests. Each result is a container path
 * followed by its dependency paths. GetSourcesAndDependencies then drops entries whose files
 * overlap with another entry, hashes each entry's file name/date data with MD5, and removes
 * entries that have no usable hash or match a configured name filter. Other helpers find sidecar
 * files that share a container's base name, split shared from exclusive files for copy/move, and
 * forward hot-folder saves and deletes to JobProcess.Instance.
 */
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    public partial class JobLogic
    {
        /// <summary>
        /// Only .ism and .m3u8 paths are expanded. Any other extension returns a fresh entry that
        /// was never filled in. The first path from the parser becomes Container and the rest
        /// become Dependencies.
        /// </summary>
        private ContainerListStructClass GetContainerDependencies(string containerFilePath)
        {
            //Here we are only transcoding a single container and no Sidecar files despite the container having sidecar files
            var containerInfo = new ContainerListStructClass();
            var dependenciesList = new List<string>();
            // The extension is lower-cased, so "SHOW.ISM" takes the same branch as "show.ism".
            var extension = Path.GetExtension(containerFilePath).ToLower();
            switch (extension)
            {
                case ".ism":
                    dependenciesList = GetISMDependencies(containerFilePath);
                    if (dependenciesList.Count > 0)
                    {
                        // Both parsers put the manifest itself at index 0, which is why element 0
                        // is taken as the container.
                        containerInfo.Container = dependenciesList.ElementAt(0);
                        for (var i = 1; i < dependenciesList.Count; i++)
                            containerInfo.Dependencies.Add(dependenciesList.ElementAt(i));
                    }
                    break;

                case ".m3u8":
                    dependenciesList = GetM3U8Dependencies(containerFilePath);
                    if (dependenciesList.Count > 0)
                    {
                        containerInfo.Container = dependenciesList.ElementAt(0);
                        for (var i = 1; i < dependenciesList.Count; i++)
                            containerInfo.Dependencies.Add(dependenciesList.ElementAt(i));
                    }
                    break;
            }
            return containerInfo;
        }
        /// <summary>
        /// Tries to open the file for read/write with no sharing. Any IOException counts as locked.
        /// Other exception types, such as UnauthorizedAccessException, are not caught and reach the
        /// caller.
        /// </summary>
        protected virtual bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                // FileShare.None makes the open fail while any other handle is open on the file.
                // When the open succeeds, the finally block closes the stream at once.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            //file is not locked
            return false;
        }

        /// <summary>
        /// Returns the hot folder's container entries after removing overlaps, unhashable entries
        /// and filtered names. On an exception it still returns the list, minus the entries marked
        /// for removal up to that point.
        /// </summary>
        public List<ContainerListStructClass> GetSourcesAndDependencies(HotFolderContract hotFolder)
        {
            var containersAndDependList = new List<ContainerListStructClass>();
            var tempContainerStruct = new ContainerListStructClass();

            ContainerListStructClass entry = new ContainerListStructClass();
            bool foundDependencies = false;
            // foundDependencies is set by the call through the ref argument. The overlap pass
            // below runs only when it comes back true.
            containersAndDependList = GetFileAndFolderDependencies(hotFolder, hotFolder.HotFolderPath, ref foundDependencies);

            //reorder the list so that any entries that have FTP or HTTP containers that also have dependencies are done first
            int i = 0;
            int n = containersAndDependList.Count;
            if (foundDependencies)
            {
                // Compares every pair (i, j). If one entry's dependencies contain the other's
                // container, or both have the same container (ignoring case), the entry holding
                // the dependency moves to the front and the other is taken out. The scan then
                // restarts. Example: A lists B.ismv as a dependency and B has container B.ismv. At
                // i=0, j=1 the list becomes [A].
                for (; i < (n - 1); i++)
                {
                    for (int j = i + 1; j < containersAndDependList.Count; j++)
                    {
                        if (containersAndDependList.ElementAt(i).Dependencies.Contains(containersAndDependList.ElementAt(j).Container) || containersAndDependList.ElementAt(i).Container.Equals(containersAndDependList.ElementAt(j).Container, StringComparison.OrdinalIgnoreCase))
                        {
                            tempContainerStruct = containersAndDependList.ElementAt(i);
                            entry = containersAndDependList.ElementAt(j);
                            // The entry at j is removed and never re-added, so the result keeps
                            // only one entry from each overlapping pair.
                            containersAndDependList.Remove(entry);
                            containersAndDependList.Remove(tempContainerStruct);
                            containersAndDependList.Insert(0, tempContainerStruct);
                            // Setting i to -1 means i becomes 0 after the loop increment, so the
                            // scan restarts from the front after every change.
                            i = -1; //start the loop again
                            break;
                        }
                        else if (containersAndDependList.ElementAt(j).Dependencies.Contains(containersAndDependList.ElementAt(i).Container) || containersAndDependList.ElementAt(j).Container.Equals(containersAndDependList.ElementAt(i).Container, StringComparison.OrdinalIgnoreCase))
                        {
                            // This is the mirror case: entry j holds entry i's container as a
                            // dependency, so j moves to the front and i is dropped.
                            tempContainerStruct = containersAndDependList.ElementAt(j);
                            entry = containersAndDependList.ElementAt(i);
                            containersAndDependList.Remove(entry);
                            containersAndDependList.Remove(tempContainerStruct);
                            containersAndDependList.Insert(0, tempContainerStruct);
                            i = -1; //start the loop again
                            break;
                        }
                    }
                    // n is refreshed because removals shrink the list, and the outer bound i < n -
                    // 1 must follow the current count.
                    n = containersAndDependList.Count;
                }
            }
            var tempList = new List<ContainerListStructClass>();

            // These defaults are overwritten whenever an HTTP path matches a stored S3 credential.
            // They are not reset per entry, so a later path with no match reuses the last matched
            // values.
            string signatureVersion = "V4";

            string sessionToken = "";

            try
            {
                //remove any files that don't have a valid DateTime Extension:
                foreach (var entryStruct in containersAndDependList)
                {
                    string containerPath = entryStruct.Container;
                    // For HTTP paths the credentials are picked by comparing the credential-free
                    // path with each stored bucket name and endpoint URL. The first match wins.
                    if (PathExtensions.IsHttp(containerPath))
                    {
                        var pathWithoutCred = containerPath.GetPathWithoutCredentials();
                        var s3Credentials = this.GetS3FilePathCredentials().
                            Where(x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                        if (s3Credentials != null)
                        {
                            signatureVersion = s3Credentials.SignatureVersion;
                            sessionToken = s3Credentials.SessionTokens;
                        }
                    }
                    // GetFileNameDateTime returns an empty string when the container yields no
                    // value. That entry is then queued in tempList for removal.
                    var hashCode = containerPath.GetFileNameDateTime(signatureVersion, sessionToken);
                    if (hashCode == "")
                    {
                        tempList.Add(entryStruct);
                    }
                    else
                    {
                        // Each dependency's value is appended to the container's, so the final
                        // hash changes when any existing dependency changes.
                        for (int dependencyIndex = 0; dependencyIndex < entryStruct.Dependencies.Count; dependencyIndex++)
                        {
                            var container = entryStruct.Dependencies.ElementAt(dependencyIndex);
                            if (container.IsHttp())
                            {
                                var pathWithoutCred = container.GetPathWithoutCredentials();
                                var s3Credentials = this.GetS3FilePathCredentials().
                                    Where(x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                                if (s3Credentials != null)
                                {
                                    signatureVersion = s3Credentials.SignatureVersion;
                                    sessionToken = s3Credentials.SessionTokens;
                                }
                            }
                            // Dependencies that the existence check reports as missing add nothing
                            // to the hash and do not cause removal.
                            if (Ftp.IsFileExists(entryStruct.Dependencies.ElementAt(dependencyIndex), signatureVersion, sessionToken))
                            {
                                string tempHash = entryStruct.Dependencies.ElementAt(dependencyIndex).GetFileNameDateTime(signatureVersion, sessionToken);
                                if (tempHash == "")
                                {
                                    // An entry queued here can be queued again below. List.Remove
                                    // on a value that is already gone just returns false, so this
                                    // causes no error.
                                    tempList.Add(entryStruct);
                                    break;
                                }
                                hashCode += tempHash;
                            }
                        }
                        // The concatenated string is reduced to an MD5 value. An empty result
                        // marks the entry for removal and is logged.
                        entryStruct.HashCode = hashCode.GetMD5HashCode();

                        if (entryStruct.HashCode.Length == 0)
                        {
                            tempList.Add(entryStruct);
                            EventLogger.WriteToEventLog("GetSourcesAndDependencies->GetMD5HashCode() returned NULL", "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                    }
                }

                //filter files defined to be filtered out:
                //move all the ones to be deleted from processing into the temporary list
                filterListClass tempFilterList = new filterListClass();
                // Every entry is checked against every filter. A filter that matches marks the
                // entry for removal in tempList.
                foreach (ContainerListStructClass entryStruct in containersAndDependList)
                {
                    string shortFileName = Path.GetFileName(entryStruct.Container).ToLower();
                    foreach (filterStruct filterCriteria in tempFilterList.filterList)
                    {
                        // Bit 0x080 records that the filter has at least one non-empty field. Bits
                        // 1, 2 and 4 stand for the endsWith, startsWith and contains tests still
                        // pending. Each test that passes clears its bit.
                        int matchState = 0;
                        if (filterCriteria.endsWith.Length > 0)
                            matchState |= 0x080 | 0x0001;
                        if (filterCriteria.startsWith.Length > 0)
                            matchState |= 0x080 | 0x0002;
                        if (filterCriteria.contains.Length > 0)
                            matchState |= 0x080 | 0x0004;

                        if ((matchState & 0x0001) > 0)
                            if (shortFileName.EndsWith(filterCriteria.endsWith.ToLower()))
                                matchState &= ~(0x0001);
                        if ((matchState & 0x0002) > 0)
                            if (shortFileName.StartsWith(filterCriteria.startsWith.ToLower()))
                                matchState &= ~(0x0002);
                        if ((matchState & 0x0004) > 0)
                            if (shortFileName.Contains(filterCriteria.contains.ToLower()))
                                matchState &= ~(0x0004);
                        // Only 0x080 remains when every non-empty field matched. Example: endsWith
                        // ".xml" and contains "thumb" against "a_thumb.xml" goes 0x085 → 0x084 →
                        // 0x080, so the file is removed. A filter with all fields empty stays at 0
                        // and never matches.
                        if (matchState == 0x080)
                            tempList.Add(entryStruct);
                    }
                }
                //remove all the ones that are no longer needed in the container and dependency list
                foreach (ContainerListStructClass entryStruct in tempList)
                    containersAndDependList.Remove(entryStruct);
            }
            catch (Exception exp)
            {
                // The exception is logged and not rethrown. Entries queued before the failure are
                // still removed, and the rest of the list is returned unfiltered.
                EventLogger.WriteToEventLog("GetSourcesAndDependencies: " + exp.Message, "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
                foreach (ContainerListStructClass entryStruct in tempList)
                    containersAndDependList.Remove(entryStruct);
            }
            finally
            {
                // Cleanup exceptions are swallowed here so they cannot replace the return value.
                if (tempList != null)
                {
                    try
                    {
                        ClearCollections(ref tempList);
                    }
                    catch (Exception exp)
                    {
                        tempList = null;
                    }
                }
                try
                {
                    // entry is the last entry dropped by the overlap pass, or the fresh instance
                    // created at the start if nothing was dropped.
                    ClearContainerListEntry(entry);
                }
                catch (Exception exp)
                {
                    entry = null;
                }
            }

            return containersAndDependList;
        }

        /// <summary>
        /// Returns a map from file name to full path for files in the container's folder that share
        /// its base name. The container file itself is excluded. Returns null when the listing
        /// fails or is empty, and an empty map when nothing matches.
        /// </summary>
        public Dictionary<string, string> GetSideCarFilesList(string containerFolderPath, string containerFileName)
        {
            Dictionary<string, string> sideCarFiles = null;

            // Only the part after the last dot is stripped: "show.v2.mxf" gives the base name
            // "show.v2".
            int extensionStartLocation = containerFileName.LastIndexOf(".");

            string containerName = containerFileName;
            if (extensionStartLocation != -1)
            {
                containerName = containerFileName.Substring(0, extensionStartLocation);
            }
            string sideCarFileBasePath = containerFolderPath;

            // Remote paths get a forward slash and local paths get a backslash, so the full paths
            // built below join folder and name correctly.
            if (PathExtensions.IsFtp(containerFolderPath) || PathExtensions.IsHttp(containerFolderPath))
            {
                sideCarFileBasePath = containerFolderPath.EndsWith("/") ? containerFolderPath : containerFolderPath + "/";
            }
            else
            {
                sideCarFileBasePath = containerFolderPath.EndsWith("\\") ? containerFolderPath : containerFolderPath + "\\";
            }

            Dictionary<string, bool> fileNames = new Dictionary<string, bool>();

            string errorMessage = string.Empty;

            // The listing call goes through the object held in Instance. It fills fileNames with
            // one flag per name and may set errorMessage.
            bool success = Instance.GetFiles(containerFolderPath, ref fileNames, ref errorMessage);

            if (success && fileNames != null && fileNames.Count > 0)
            {
                sideCarFiles = new Dictionary<string, string>();

                foreach (var file in fileNames)
                {
                    // Only names whose flag is false are considered for sidecar files.
                    if (file.Value == false)
                    {
                        string fileName = file.Key;
                        if (!containerFileName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
                        {

                            int sideCarFiletExtensionStartLocation = fileName.LastIndexOf(".");

                            string sideCarFileName = fileName;
                            if (sideCarFiletExtensionStartLocation != -1)
                            {
                                sideCarFileName = fileName.Substring(0, sideCarFiletExtensionStartLocation);
                            }

                            // Example: for container "movie.mxf", "movie.xml" and "MOVIE.srt"
                            // match. "movie.en.srt" has base name "movie.en" and does not match.
                            if (containerName.Equals(sideCarFileName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                sideCarFiles.Add(fileName, sideCarFileBasePath + fileName);
                            }
                        }
                    }
                }
            }

            return sideCarFiles;
        }

        /// <summary>
        /// Resolves one container path into its entry and sets HashCode from the container's and
        /// existing dependencies' file name/date values, using the same S3 credential lookup as
        /// GetSourcesAndDependencies.
        /// </summary>
        public ContainerListStructClass GetContainerInfo(string fullContainerPath)
        {
            var listEntry = new ContainerListStructClass();
            string signatureVersion = "V4";
            string sessionToken = "";
            listEntry = GetFileDependencies(fullContainerPath);
            string containerPath = listEntry.Container;
            if (PathExtensions.IsHttp(containerPath))
            {
                var pathWithoutCred = containerPath.GetPathWithoutCredentials();
                var s3Credentials = this.GetS3FilePathCredentials().
                    Where(x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                if (s3Credentials != null)
                {
                    signatureVersion = s3Credentials.SignatureVersion;
                    sessionToken = s3Credentials.SessionTokens;
                }
            }
            // An empty value skips dependency hashing entirely, and HashCode is left as the entry
            // was created.
            string containerHashCode = listEntry.Container.GetFileNameDateTime(signatureVersion, sessionToken);

            if (!string.IsNullOrEmpty(containerHashCode))
            {
                for (var i = 0; i < listEntry.Dependencies.Count; i++)
                {
                    var container = listEntry.Dependencies.ElementAt(i);
                    if (container.IsHttp())
                    {
                        var pathWithoutCred = container.GetPathWithoutCredentials();
                        var s3Credentials = this.GetS3FilePathCredentials().
                            Where(x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                        if (s3Credentials != null)
                        {
                            signatureVersion = s3Credentials.SignatureVersion;
                            sessionToken = s3Credentials.SessionTokens;
                        }
                    }
                    // Dependencies reported as missing are skipped and add nothing to the hash.
                    if (Ftp.IsFileExists(listEntry.Dependencies.ElementAt(i), signatureVersion, sessionToken))
                    {
                        string tempHash = listEntry.Dependencies.ElementAt(i).GetFileNameDateTime(signatureVersion, sessionToken);
                        if (string.IsNullOrEmpty(tempHash))
                        {
                            // Unlike GetSourcesAndDependencies, an empty dependency value here
                            // only stops adding further values. What was gathered so far is still
                            // hashed.
                            break;
                        }
                        containerHashCode += tempHash;
                    }
                }
                if (containerHashCode.Length != 0)
                {
                    listEntry.HashCode = containerHashCode.GetMD5HashCode();
                }
            }

            if (listEntry.HashCode.Length == 0)
            {
                //if there is no HashCode then it will be ignored
                EventLogger.WriteToEventLog("GetContainerInfo->GetMD5HashCode() returned NULL", "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return listEntry;
        }

        /// <summary>
        /// Works like GetContainerDependencies for .ism and .m3u8, but any other extension becomes
        /// a container with no dependencies.
        /// </summary>
        private ContainerListStructClass GetFileDependencies(string path)
        {
            ContainerListStructClass listEntry = new ContainerListStructClass();
            List<string> dependenciesList = new List<string>();

            string extension = Path.GetExtension(path).ToLower();
            switch (extension)
            {
                case ".ism":
                    dependenciesList = GetISMDependencies(path);
                    if (dependenciesList.Count > 0)
                    {
                        listEntry.Container = dependenciesList.ElementAt(0);
                        for (int i = 1; i < dependenciesList.Count; i++)
                            listEntry.Dependencies.Add(dependenciesList.ElementAt(i));
                    }
                    break;
                case ".m3u8":
                    dependenciesList = GetM3U8Dependencies(path);
                    if (dependenciesList.Count > 0)
                    {
                        listEntry.Container = dependenciesList.ElementAt(0);
                        for (int i = 1; i < dependenciesList.Count; i++)
                            listEntry.Dependencies.Add(dependenciesList.ElementAt(i));
                    }
                    break;
                default:
                    string basePath = Path.GetDirectoryName(path);
                    string fileName = Path.GetFileName(path);

                    // FTP and HTTP paths are kept as given because rebuilding them with a
                    // backslash would break the URL.
                    if (PathExtensions.IsFtp(path) || PathExtensions.IsHttp(path))
                    {
                        listEntry.Container = path;
                    }
                    else if (basePath.Length > 0)
                    {
                        // Rebuilding from the directory and file name turns forward slashes in
                        // local paths into backslashes. For example, "C:/in/a.mxf" becomes
                        // "C:\in\a.mxf".
                        listEntry.Container = basePath + "\\" + fileName;
                    }
                    else
                    {
                        listEntry.Container = path;
                    }
                    break;
            }
            return listEntry;
        }
        public ContainerListStructClass GetFileDependenciesFromContainer(string path)
        {
            // GetFileDependencies is private, so this public wrapper exposes it, calling it on the
            // object held in Instance rather than on this object.
            return Instance.GetFileDependencies(path);
        }

        /// <summary>
        /// Returns the manifest path followed by every media and client-manifest path it
        /// references, resolved against the manifest's folder. Nested .ism references are expanded
        /// recursively. Any other extension returns an empty list.
        /// </summary>
        public List<string> GetISMDependencies(string FilePath)
        {
            var dependenciesList = new List<string>();
            string basePath = Path.GetDirectoryName(FilePath);
            string fileName = Path.GetFileName(FilePath);

            if (FilePath.ToLower().EndsWith(".ism"))
            {
                // The manifest path itself is added first, so callers can take index 0 as the
                // container.
                if (basePath.Length > 0)
                {
                    dependenciesList.Add(basePath + "\\" + fileName);
                }
                else
                {
                    dependenciesList.Add(FilePath);
                }
                try
                {
                    if (FilePath.ToLower().EndsWith(".ism"))
                    {
                        var reader = new XmlTextReader(FilePath);
                        // A null XmlResolver stops the reader from fetching external resources
                        // that the manifest references.
                        reader.XmlResolver = null;
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.HasAttributes)
                                {
                                    string attribute;
                                    // Only meta, video and audio elements can name a file. Video
                                    // and audio use src. Meta elements are used only when they
                                    // carry one of the two client-manifest names, and then their
                                    // content attribute is read.
                                    if (reader.Name == "meta" || reader.Name == "video" || reader.Name == "audio")
                                    {
                                        if (reader.Name.Equals("meta"))
                                        {
                                            attribute = "name";
                                            bool foundMatch = false;
                                            if (reader.MoveToAttribute(attribute))
                                            {
                                                string name = reader.GetAttribute(attribute);
                                                if (!string.IsNullOrEmpty(name))
                                                {
                                                    if (name.Equals("clientManifestRelativePath", StringComparison.OrdinalIgnoreCase) ||
                                                        name.Equals("clientManfiestPath", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        foundMatch = true;
                                                    }
                                                }
                                            }
                                            // A meta element with any other name is skipped. The
                                            // loop simply reads on to the next node.
                                            if (!foundMatch)
                                            {
                                                continue;
                                            }
                                            attribute = "content";
                                        }
                                        else
                                        {
                                            attribute = "src";
                                        }

                                        if (reader.MoveToAttribute(attribute))
                                        {
                                            string filePath = reader.GetAttribute(attribute);
                                            if (filePath != "")
                                            {
                                                string newPath = Path.GetDirectoryName(filePath);
                                                string newFileName = Path.GetFileName(filePath);

                                                string containerEntry;
                                                // Paths are taken relative to the manifest folder.
                                                // With the manifest at "D:\media\show.ism", src
                                                // "sub\v.ismv" gives "D:\media\sub\v.ismv" and
                                                // "v.ismv" gives "D:\media\v.ismv".
                                                if (newPath.Length > 0)
                                                {
                                                    containerEntry = basePath + "\\" + newPath + '\\' + newFileName;
                                                }
                                                else
                                                {
                                                    containerEntry = basePath + '\\' + filePath;
                                                }
                                                dependenciesList.Add(containerEntry);
                                                //if FilePath contains an ISM file then add all the DEPENDENCIES to the GetISMDependencies-dependant list
                                                if (filePath.ToLower().EndsWith(".ism"))
                                                {
                                                    // The nested manifest's own list starts with that
                                                    // manifest's path again. Distinct removes that
                                                    // repeat and any others.
                                                    dependenciesList.AddRange(GetISMDependencies(containerEntry));
                                                    dependenciesList = dependenciesList.Distinct().ToList();
                                                }
                                                else
                                                {
                                                    // This second add of the same path is removed by the
                                                    // Distinct call at the end.
                                                    dependenciesList.Add(containerEntry);
                                                }
                                            }
                                        }
                                        reader.MoveToElement();
                                    }
                                }
                            }
                        }
                        reader.Close();
                    }
                }
                catch (Exception exp)
                {
                    // The failure is rethrown as a plain Exception that keeps only the message, so
                    // callers cannot tell XML errors from I/O errors by type.
                    throw new Exception(exp.Message);
                }
            }

            return dependenciesList.Distinct().ToList();
        }

        /// <summary>
        /// Returns the playlist path followed by every URI line it lists, resolved against the
        /// playlist's folder. Nested .m3u8 entries that follow a stream or segment tag are read
        /// recursively. Any exception is swallowed and the list built so far is returned.
        /// </summary>
        public List<string> GetM3U8Dependencies(string FilePath)
        {
            var dependenciesList = new List<string>();
            string basePath = Path.GetDirectoryName(FilePath);
            string fileName = Path.GetFileName(FilePath);

            if (FilePath.ToLower().EndsWith(".m3u8"))
            {
                if (basePath.Length > 0)
                {
                    dependenciesList.Add(basePath + "\\" + fileName);
                }
                else
                {
                    dependenciesList.Add(FilePath);
                }
                try
                {
                    if (FilePath.ToLower().EndsWith(".m3u8"))
                    {
                        var reader = new StreamReader(FilePath);
                        if (reader != null)
                        {
                            bool foundStreamInf = false;
                            List<string> lineSplit = new List<string>();
                            // The whole file is read into memory first, because the header check
                            // needs the first line before any URI is handled.
                            while (!reader.EndOfStream)
                            {
                                lineSplit.Add(reader.ReadLine());
                            }
                            reader.Close();
                            // A file whose first line is not an #EXTM3U header adds nothing beyond
                            // the playlist itself. An empty file fails on lineSplit[0], and the
                            // empty catch absorbs that error.
                            if (lineSplit[0].StartsWith("#EXTM3U"))
                            {
                                for (int i = 1; i < lineSplit.Count; i++)
                                {
                                    if (lineSplit[i].Length > 0)
                                    {
                                        // Both tags set the flag, so the next URI line counts as
                                        // described by a tag. The flag is reset after that one
                                        // line.
                                        if (lineSplit[i].StartsWith("#EXT-X-STREAM-INF"))
                                        {
                                            foundStreamInf = true;
                                        }
                                        else if (lineSplit[i].StartsWith("#EXTINF"))
                                        {
                                            foundStreamInf = true;
                                        }
                                        else if (!lineSplit[i].StartsWith("#"))
                                        {
                                            string newPath = Path.GetDirectoryName(lineSplit[i]);
                                            string newFileName = Path.GetFileName(lineSplit[i]);
                                            string containerEntry;
                                            // Example: in "D:\hls\master.m3u8" the line
                                            // "720p/index.m3u8" becomes "D:\hls\720p\index.m3u8".
                                            // Its own segment "seg0.ts" then becomes
                                            // "D:\hls\720p\seg0.ts".
                                            if (newPath.Length > 0)
                                            {
                                                containerEntry = basePath + "\\" + newPath + "\\" + newFileName;
                                            }
                                            else
                                            {
                                                containerEntry = basePath + "\\" + lineSplit[i];
                                            }
                                            if (foundStreamInf)
                                            {
                                                dependenciesList.Add(containerEntry);
                                                foundStreamInf = false;
                                                // Recursion happens only for tagged .m3u8 lines. An
                                                // untagged .m3u8 line is added as a path but not
                                                // opened.
                                                if (lineSplit[i].ToLower().EndsWith(".m3u8"))
                                                {
                                                    dependenciesList.AddRange(GetM3U8Dependencies(containerEntry));
                                                    dependenciesList = dependenciesList.Distinct().ToList();
                                                }
                                            }
                                            else
                                            {
                                                dependenciesList.Add(containerEntry);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                }
            }

            return dependenciesList.Distinct().ToList();
        }
        /// <summary>
        /// Splits the files of the entry whose container equals FilePath into two lists. The first
        /// holds files that other entries also list as dependencies, and the second holds the files
        /// used only by this entry, starting with its container.
        /// </summary>
        public List<List<string>> GetCopyMoveList(string FilePath, List<ContainerListStructClass> ContainerList)
        {
            ContainerListStructClass containerEntry = new ContainerListStructClass();
            List<string> containerCombined = new List<string>();
            List<string> dependenciesCommon = new List<string>();
            List<List<string>> copyMoveLists = new List<List<string>>();
            //find the entry matching FilePath to move to the first list:
            for (int i = 0; i < ContainerList.Count; i++)
            {
                // The match is ordinal and case-sensitive. If no entry matches, containerEntry
                // stays the fresh instance created above.
                if (ContainerList.ElementAt(i).Container.Equals(FilePath))
                {
                    containerEntry = ContainerList.ElementAt(i);
                    break;
                }
            }
            containerCombined.Add(containerEntry.Container);
            containerCombined.AddRange(containerEntry.Dependencies);
            for (int i = 0; i < ContainerList.Count; i++)
            {
                //only compare with entries that are not the same as the containerEntry
                if (!(containerEntry.Equals(ContainerList.ElementAt(i))))
                {
                    // Only other entries' dependencies are compared, not their containers.
                    // Removing the item as soon as it is found means it is moved to the shared
                    // list at most once, even when several entries list it.
                    foreach (var item in ContainerList.ElementAt(i).Dependencies)
                    {
                        if (containerCombined.Contains(item))
                        {
                            dependenciesCommon.Add(item);
                            containerCombined.Remove(item);
                        }
                    }
                }
            }
            // Example: A has container a.ism and dependencies [v.ismv, s.xml], and B lists s.xml
            // as a dependency. The result is [[s.xml], [a.ism, v.ismv]].
            copyMoveLists.Insert(0, dependenciesCommon);
            copyMoveLists.Add(containerCombined);

            return copyMoveLists;
        }
        #region "SqlDataAccess.cs:  The methods moved from previous task to increase cohesion"
        /// <summary>
        /// Passes every argument through to JobProcess.Instance. The ref parameters let the ID and
        /// error message set there reach the caller.
        /// </summary>
        public long SaveHotFolder(ref long hotFolderID, int userId, string path, long templateID, string successPath, string errorPath, int cascaded, bool checkSubfolders, int sortMode, int priority, bool useTemplateMoveContainerLocation, bool LeaveFilesInPlace, bool foreignKeyApplied, string includeFilters, string excludeFilters, bool moveSidecarFiles, ref string errorMessage)
        {
            return JobProcess.Instance.SaveHotFolder(ref hotFolderID, userId, path, templateID, successPath, errorPath, cascaded, checkSubfolders, sortMode, priority, useTemplateMoveContainerLocation, LeaveFilesInPlace, foreignKeyApplied, includeFilters, excludeFilters, moveSidecarFiles, ref errorMessage);
        }
        /// <summary>
        /// Forwards to JobProcess.Instance and returns its result. errorMessage is passed by ref,
        /// so any message set there reaches the caller.
        /// </summary>
        public bool DeleteHotFolder(long hotFolderId, ref string errorMessage)
        {
            return JobProcess.Instance.DeleteHotFolder(hotFolderId, ref errorMessage);
        }
        #endregion
    }
}
