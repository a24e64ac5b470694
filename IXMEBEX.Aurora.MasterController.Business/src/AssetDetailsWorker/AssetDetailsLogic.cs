using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data.AssetProvider;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;

namespace IXMEBEX.Aurora.MasterController.Business.AssetDetailsWorker
{
	/// <summary>
	/// Class that deals with the assets split
	/// </summary>
	internal class AssetDetailsLogic
	{
		#region Variables

		/// <summary>
		/// Constant
		/// </summary>
		private const string AssetMapFileName = "ASSETMAP.xml";

		/// <summary>
		/// the root of the assets xml
		/// </summary>
		private const string RootTagAssets = "AssetList";

		/// <summary>
		/// CompositionPlayList node
		/// </summary>
		private const string CompositionPlaylistNodeName = "CompositionPlaylist";

		/// <summary>
		/// Segment List node
		/// </summary>
		private const string SegmentListNodeName = "SegmentList";

		/// <summary>
		/// Segment node
		/// </summary>
		private const string SegmentNodeName = "Segment";

		/// <summary>
		/// Sequence List node
		/// </summary>
		private const string SequenceListNodeName = "SequenceList";

		/// <summary>
		/// ResourceList node
		/// </summary>
		private const string ResourceListNodeName = "ResourceList";

		/// <summary>
		/// Resource node
		/// </summary>
		private const string ResourceNodeName = "Resource";

		/// <summary>
		/// TrackFileId node
		/// </summary>
		private const string TrackFileIdNodeName = "TrackFileId";

		/// <summary>
		/// AssetMap Node Name
		/// </summary>
		private const string AssetMapNodeName = "AssetMap";

		/// <summary>
		/// Assets element tag name.
		/// </summary>
		private const string AssetListNodeName = "AssetList";

		/// <summary>
		/// Asset Node
		/// </summary>
		private const string AssetNodeName = "Asset";

		/// <summary>
		/// Id node
		/// </summary>
		private const string IdNodeName = "Id";

		/// <summary>
		/// ChunkList node
		/// </summary>
		private const string ChunkListNodeName = "ChunkList";

		/// <summary>
		/// Chunk node
		/// </summary>
		private const string ChunkNodeName = "Chunk";

		/// <summary>
		/// Path node
		/// </summary>
		private const string PathNodeName = "Path";

		/// <summary>
		/// Valid IMF File
		/// </summary>
		private const int ValidIMFFile = 0;
		/// <summary>
		/// InValid XML File(CPL File)
		/// </summary>
		private const int InValidXMLFile = 1;
		/// <summary>
		/// InValid IMF File(Conversion of the basic imf to compliant imf is not Successful)
		/// </summary>
		private const int InValidIMFFile = 2;

		/// <summary>
		/// if the imf is compliant and track ids were found but the assets are not added in database 
		/// </summary>
		private const int ValidIMFFileButAssetsNotAdded = 3;

		/// <summary>
		/// if the imf is valid and assets are added in database but asset xml creation is failed
		/// </summary>
		private const int ValidIMFFileButXmlCreationFailed = 4;

		/// <summary>
		/// if the imf is valid and assets are added in database but asset map xml creation or validation is failed
		/// </summary>
		private const int ValidIMFFileButAssetMapXMLNotValid = 5;

		/// <summary>
		/// this is the instance of the class
		/// </summary>
		private static AssetDetailsLogic instance;

		#endregion Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		private AssetDetailsLogic() { }

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Instance of the AssetDetailslogic
		/// </summary>
		public static AssetDetailsLogic Instance
		{
			get
			{
				if (instance == null)
					instance = new AssetDetailsLogic();
				return instance;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// this method saves the error message in the error file or in windows event viewer
		/// </summary>
		/// <param name="errorMessage">error message</param>
		private void WriteError(string errorMessage)
		{
			EventLogger.WriteToEventLog(errorMessage, "Master Controller Business::AssetDetailsLogic",
				EventLogEntryType.Error, Resource.EventViewerFolder);
		}

		/// <summary>
		/// This method gets the Track files ids from the imf xml file and Load the xml document
		/// </summary>
		/// <param name="assetsFilePath">File path to load</param>
		/// <param name="trackFileIds">track ids</param>
		/// <returns> integer value representing the xml file</returns>
		private int LoadAndGetTrackFileIds(string assetsFilePath, ref List<string> trackFileIds)
		{
			int retVal = InValidXMLFile;
			try
			{
				// Only paths ending in ".xml", in any letter case, are read. Any other path keeps
				// InValidXMLFile and nothing is logged.
				if (assetsFilePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
				{
					//load imf xml file
					XmlDocument xmlDoc = LoadXmlDocument(assetsFilePath);
					if (xmlDoc != null)
					{
						//get the track file ids
						retVal = GetTrackFileIds(xmlDoc, ref trackFileIds);
					}
					else
						retVal = InValidXMLFile;
				}
			}
			catch (Exception ex)
			{
				retVal = InValidXMLFile;
				// Only the stack trace is logged, so the failure code InValidXMLFile is what tells
				// callers the load failed.
				WriteError(ex.StackTrace);
			}

			return retVal;
		}

		/// <summary>
		/// This method gets the Loads the xml file
		/// </summary>
		/// <param name="fileName">FileName</param>
		/// <returns>XmlDocument</returns>
		private XmlDocument LoadXmlDocument(string fileName)
		{
			XmlDocument retVal = null;
			string tempXmlFile = null;
			try
			{
				retVal = new XmlDocument();
				// With no resolver, the document does not fetch external DTDs or entities while
				// loading.
				retVal.XmlResolver = null;
				//if http the download the file first
				if (fileName.IsHttp())
				{
					string signatureVersion = "V4";
					string sessionTokens = "";
					S3FilePathCredentialContract s3FilePathCredentialContract;
					try
					{
						string filePath = fileName.GetPathWithoutCredentials();
						// A credential entry matches when the path contains its bucket name and
						// starts with its endpoint URL. If there is no match, or the lookup
						// throws, the defaults "V4" and an empty session token are used.
						s3FilePathCredentialContract = JobLogic.Instance.GetS3FilePathCredentials().Where(x => filePath.Contains(x.BucketName) &&
																								filePath.StartsWith(x.EndpointUrl)).FirstOrDefault();
						if (s3FilePathCredentialContract != null)
						{
							signatureVersion = s3FilePathCredentialContract.SignatureVersion;
							sessionTokens = s3FilePathCredentialContract.SessionTokens;
						}
					}
					catch (Exception) { }
					tempXmlFile = GetTempXmlFilePath("cpl_or_asset_file_download", ".xml");
					bool flag = S3.downloadFilesFromCloud(fileName, tempXmlFile, signatureVersion, sessionTokens);
					// The document is loaded only when the download reports success and the temp
					// file exists. Otherwise the method returns null, as for a missing local file.
					if (LongPathFile.Exists(tempXmlFile) && flag != false)
					{
						retVal.Load(tempXmlFile);
					}
					else
					{
						retVal = null;
						WriteError("Failed to download the file ");
					}
				}
				// if ftp download the file and save it as temp file. Read from that.
				else if (fileName.IsFtp())
				{
					tempXmlFile = GetTempXmlFilePath("cpl_or_asset_file_download", ".xml");
					Uri uri = new Uri(fileName);
					Ftp.Download(uri, tempXmlFile);
					if (LongPathFile.Exists(tempXmlFile))
					{
						retVal.Load(tempXmlFile);
					}
					else
					{
						WriteError("Failed to download the file ");
					}

				}
				//normal case
				else
				{
					// A local or share path that does not exist throws here. The document becomes
					// null, and that null is what GetPathDetailsFromAssetMap uses to try the
					// parent folder.
					retVal.Load(fileName);
				}
			}
			catch (Exception ex)
			{
				retVal = null;
				WriteError(ex.StackTrace);
			}
			finally
			{
				try
				{
					// The downloaded copy is removed on every path, success or failure. A failed
					// delete is ignored so it cannot replace the load result.
					if (tempXmlFile != null && LongPathFile.Exists(tempXmlFile))
						LongPathFile.Delete(tempXmlFile);
				}
				catch { }
			}
			return retVal;
		}

		/// <summary>
		/// This method gets the temporary File path for the xml path
		/// </summary>
		/// <param name="fileNamePrefix">Prefix for the xml File</param>
		/// <param name="fileExtn">File extension</param>
		/// <returns>absolute FileName</returns>
		private string GetTempXmlFilePath(string fileNamePrefix, string fileExtn)
		{
			string retVal = null;
			//get the temp directory
			string tempPath = AuroraPath.GetTempPath();
			//generate a unique file name
			DateTime dt = DateTime.Now;
			// Names are unique only to a ten-thousandth of a second, e.g. "Assets_" +
			// "yyyy-MM-dd_HH-mm-ss.ffff" + ".xml". Two calls with the same prefix in the same tick
			// produce the same path.
			string currDateTimeInStr = dt.ToString("yyyy-MM-dd_HH-mm-ss.ffff");
			string tmpXmlFileName = fileNamePrefix + currDateTimeInStr + fileExtn;
			retVal = Path.Combine(tempPath, tmpXmlFileName);
			return retVal;
		}

		/// <summary>
		///  This method gets the Track files ids from the imf xml file
		/// </summary>
		/// <param name="xmlDoc">xmlDoc document</param>
		/// <param name="trackFileIds">track ids</param>
		/// <returns>integer value representing the xml file</returns>
		private int GetTrackFileIds(XmlDocument xmlDoc, ref List<string> trackFileIds)
		{
			// Stays InValidIMFFile when there is no root element or the root is not
			// CompositionPlaylist under the detected prefix.
			int retVal = InValidIMFFile;

			XmlNode rootNode = xmlDoc.DocumentElement;
			if (rootNode != null)
			{
				// Every element name below is matched with the root's prefix. Child elements under
				// any other prefix are not recognised.
				string namespacePrefix = GetNamespacePrefix(rootNode, CompositionPlaylistNodeName);

				//check if root node is CompositionPlaylist element
				string cplRootNodeName = GetNodeNameWithPrefix(namespacePrefix, CompositionPlaylistNodeName);
				// Qualified names are compared exactly, including letter case.
				if (cplRootNodeName.Equals(rootNode.Name))
				{
					//its a valid IMF
					retVal = ValidIMFFile;

					string segmentListNodeName = GetNodeNameWithPrefix(namespacePrefix, SegmentListNodeName);
					string segmentNodeName = GetNodeNameWithPrefix(namespacePrefix, SegmentNodeName);
					string sequenceListNodeName = GetNodeNameWithPrefix(namespacePrefix, SequenceListNodeName);
					string resourceListNodeName = GetNodeNameWithPrefix(namespacePrefix, ResourceListNodeName);
					string resourceNodeName = GetNodeNameWithPrefix(namespacePrefix, ResourceNodeName);
					string trackFileIdNodeName = GetNodeNameWithPrefix(namespacePrefix, TrackFileIdNodeName);

					XmlNodeList cplRootNodeList = rootNode.ChildNodes;
					foreach (XmlNode cplChildNode in cplRootNodeList)
					{
						if (segmentListNodeName.Equals(cplChildNode.Name))
						{
							XmlNodeList segmentListNodeList = cplChildNode.ChildNodes;
							foreach (XmlNode segmentListChildNode in segmentListNodeList)
							{
								if (segmentNodeName.Equals(segmentListChildNode.Name))
								{
									XmlNodeList segmentNodeList = segmentListChildNode.ChildNodes;
									foreach (XmlNode segmentChildNode in segmentNodeList)
									{
										if (sequenceListNodeName.Equals(segmentChildNode.Name))
										{
											XmlNodeList sequenceListNodeList = segmentChildNode.ChildNodes;
											// Children of SequenceList are walked whatever their
											// element name. Only the ResourceList inside them is
											// checked by name.
											foreach (XmlNode sequenceNode in sequenceListNodeList)
											{
												XmlNodeList sequenceNodeList = sequenceNode.ChildNodes;
												foreach (XmlNode sequenceChildNode in sequenceNodeList)
												{
													if (resourceListNodeName.Equals(sequenceChildNode.Name))
													{
														XmlNodeList resourceListNodeList = sequenceChildNode.ChildNodes;
														foreach (XmlNode resourceListChildNode in resourceListNodeList)
														{
															if (resourceNodeName.Equals(resourceListChildNode.Name))
															{
																XmlNodeList resourceNodeList = resourceListChildNode.ChildNodes;
																foreach (XmlNode resourceNodeChild in resourceNodeList)
																{
																	if (trackFileIdNodeName.Equals(resourceNodeChild.Name))
																	{
																		string trackId = resourceNodeChild.InnerText;
																		// Blank ids are skipped. Ids are trimmed before the
																		// duplicate check, so " abc " and "abc" count as
																		// one.
																		if (!string.IsNullOrWhiteSpace(trackId))
																		{
																			trackId = trackId.Trim();
																			// The first occurrence decides the order. Later
																			// duplicates are dropped.
																			if (!trackFileIds.Contains(trackId))
																				trackFileIds.Add(trackId);
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// This method gets the path details from the assetmap xml file
		/// </summary>
		/// <param name="trackIds">track ids</param>
		/// <param name="assetMapFile">file name of assetmap file</param>
		/// <param name="folderPath">folder path</param>
		/// <returns>mapping of trackfileid and path to the track file</returns>
		private Dictionary<string, string> GetPathDetailsFromAssetMap(List<string> trackIds, string assetMapFile, string folderPath)
		{
			Dictionary<string, string> retVal = new Dictionary<string, string>();
			XmlDocument assetMapXmlDoc = LoadXmlDocument(assetMapFile);
			// A null document means the map could not be loaded at the expected place, so one
			// folder up is tried.
			if (assetMapXmlDoc == null)
			{
				//try to find ASSETMAP in parent folder
				string newAssetMapFile = GetFilePathOnParentFolder(assetMapFile);
				if (newAssetMapFile != null)
				{
					assetMapXmlDoc = LoadXmlDocument(newAssetMapFile);
					string dirSeparator = newAssetMapFile.GetDirectorySeparatorForPath();
					//1. find out slash occurance
					int lastIndexOfSlash = newAssetMapFile.LastIndexOf(dirSeparator);
					if (lastIndexOfSlash != -1)
					{
						// When the map comes from the parent folder, relative chunk paths are
						// resolved from that folder. Example: for "D:\pkg\cpl\ASSETMAP.xml" the
						// map is read from "D:\pkg\ASSETMAP.xml" and the base becomes "D:\pkg".
						folderPath = newAssetMapFile.Substring(0, lastIndexOfSlash);
					}
				}
			}
			if (assetMapXmlDoc != null)
			{
				Dictionary<string, string> idToPathMapping = GetPathDetailsFromAssetMapXMLDoc(assetMapXmlDoc);
				// Every asset in the map is mapped, not only the track ids collected from the
				// playlist. A map with no usable assets gives an empty dictionary, not null.
				if (idToPathMapping != null && idToPathMapping.Count > 0)
				{
					string protocol;
					string[] foldersArray = GetBaseFolders(folderPath, out protocol);
					foreach (KeyValuePair<string, string> kvp in idToPathMapping)
					{
						string id = kvp.Key;
						string fileNameToAppend = kvp.Value;

						string filePath = null;
						// The prefix-and-folder form is used only when a prefix was parsed.
						// Otherwise the chunk path is appended to the folder as given, and the
						// slashes are then corrected.
						if (foldersArray != null && !string.IsNullOrEmpty(protocol))
						{
							filePath = GetWellFormedPath(protocol, foldersArray, fileNameToAppend);
						}
						else
						{
							string dirSeparator = folderPath.GetDirectorySeparatorForPath();
							filePath = folderPath + dirSeparator + fileNameToAppend;
							//Our slashes correction
							filePath = filePath.ReplaceProperSlashForPath();
						}
						// A later entry with the same id replaces an earlier one.
						retVal[id] = filePath;
					}
				}
			}
			else
				retVal = null;
			return retVal;
		}

		/// <summary>
		/// this method gets the file path on parent folder if file is not present in current folder
		/// </summary>
		/// <param name="filePath">file path</param>
		/// <returns>filepath on parent folder or null if it is not present</returns>
		private string GetFilePathOnParentFolder(string filePath)
		{
			string newFilePath = null;
			string dirSeparator = filePath.GetDirectorySeparatorForPath();
			//1. find out slash occurance
			int lastIndexOfSlash = filePath.LastIndexOf(dirSeparator);
			if (lastIndexOfSlash != -1)
			{
				string fileName = filePath.Substring(lastIndexOfSlash + 1);
				// Only one level is climbed. Null is returned when the path has fewer than two
				// separators.
				int secondLastIndexOfSlash = filePath.LastIndexOf(dirSeparator, lastIndexOfSlash - 1);
				if (secondLastIndexOfSlash != -1)
				{
					string folderPath = filePath.Substring(0, secondLastIndexOfSlash + 1);
					// Parents that would be only a share prefix or a bare scheme are not used,
					// e.g. "\\srv\ASSETMAP.xml" gives "\\" and is refused.
					if (!folderPath.Equals(@"\\") &&
						!folderPath.Equals("ftp://") &&
						!folderPath.Equals("http://") &&
						!folderPath.Equals("https://"))
					{
						newFilePath = folderPath + fileName;
						folderPath.SetSecurityProtocol();
					}
				}
			}
			return newFilePath;
		}

		/// <summary>
		/// this method gets the base of the folders
		/// </summary>
		/// <param name="folderPath">folderpath </param>
		/// <param name="protocolOrDrive">ftp:// or http:// or data drive or CIFS</param>
		/// <returns>an array of base folders</returns>
		private string[] GetBaseFolders(string folderPath, out string protocolOrDrive)
		{
			string[] retVal = null;
			string dirSeparator = folderPath.GetDirectorySeparatorForPath();
			char[] dirSeparatorChar = dirSeparator.ToCharArray();
			protocolOrDrive = string.Empty;
			if (folderPath.IsHttp() || folderPath.IsFtp() || folderPath.IsS3())
			{
				string forwardSlash = @"\";
				string folderPath1 = folderPath.Replace(forwardSlash, dirSeparator);
				int indexOfSlash = folderPath1.IndexOf("//");
				protocolOrDrive = folderPath1.Substring(0, indexOfSlash + 2);
				string remaining = folderPath1.Substring(indexOfSlash + 2);
				retVal = remaining.Split(dirSeparatorChar, StringSplitOptions.RemoveEmptyEntries);
			}
			else if (folderPath.IsCifs())
			{
				string backwardSlash = "/";
				string folderPath1 = folderPath.Replace(backwardSlash, dirSeparator);
				int startIndexDrive = 2;
				// For CIFS paths the first two characters are the prefix, and the server name
				// becomes the first folder.
				protocolOrDrive = folderPath1.Substring(0, startIndexDrive);
				string remaining = folderPath1.Substring(startIndexDrive);
				retVal = remaining.Split(dirSeparatorChar, StringSplitOptions.RemoveEmptyEntries);
			}
			else
			{
				string forwardSlash = "/";
				string folderPath1 = folderPath.Replace(forwardSlash, dirSeparator);
				// For local paths the prefix runs up to the first backslash. Example: "D:\pkg\cpl"
				// gives "D:\" and ["pkg","cpl"]. With no backslash the prefix is empty, and the
				// caller falls back to plain joining.
				int indexOfSlash = folderPath1.IndexOf("\\");
				protocolOrDrive = folderPath1.Substring(0, indexOfSlash + 1);
				string remaining = folderPath1.Substring(indexOfSlash + 1);
				retVal = remaining.Split(dirSeparatorChar, StringSplitOptions.RemoveEmptyEntries);
			}

			return retVal;
		}

		/// <summary>
		/// this method gets the well formed path irrespective of the folder path
		/// </summary>
		/// <param name="protocol">http://, ftp:// or data drive</param>
		/// <param name="foldersArray">folders array</param>
		/// <param name="fileNameToAppend">file path may contain ../ or ..\</param>
		/// <returns>well formed file path</returns>
		private string GetWellFormedPath(string protocol, string[] foldersArray, string fileNameToAppend)
		{
			string retVal = null;
			string dirSeparator = protocol.GetDirectorySeparatorForPath();
			char[] dirSeparatorChar = dirSeparator.ToCharArray();
			if (protocol.IsHttp() || protocol.IsFtp() || protocol.IsS3())
			{
				string forwardSlash = @"\";
				string fileNameToAppend1 = fileNameToAppend.Replace(forwardSlash, dirSeparator);
				string[] detailsToAppendArray = fileNameToAppend1.Split(dirSeparatorChar, StringSplitOptions.RemoveEmptyEntries);
				retVal = CreatePath(protocol, foldersArray, detailsToAppendArray, dirSeparator);
			}
			else if (protocol.IsCifs())
			{
				string backwardssSlash = "/";
				string fileNameToAppend1 = fileNameToAppend.Replace(backwardssSlash, dirSeparator);
				string[] detailsToAppendArray = fileNameToAppend1.Split(dirSeparatorChar, StringSplitOptions.RemoveEmptyEntries);
				retVal = CreatePath(protocol, foldersArray, detailsToAppendArray, dirSeparator);
			}
			else
			{
				string backwardssSlash = "/";
				string fileNameToAppend1 = fileNameToAppend.Replace(backwardssSlash, dirSeparator);
				string[] detailsToAppendArray = fileNameToAppend1.Split(dirSeparatorChar, StringSplitOptions.RemoveEmptyEntries);
				retVal = CreatePath(protocol, foldersArray, detailsToAppendArray, dirSeparator);
			}
			return retVal;
		}

		/// <summary>
		/// This method constructs the path
		/// </summary>
		/// <param name="protocol">protocol or drive</param>
		/// <param name="foldersArray">folders array</param>
		/// <param name="fileNameToAppendArray">folder name to append array</param>
		/// <param name="dirSeparator">directory seperator</param>
		/// <returns>well formed path</returns>
		private string CreatePath(string protocol, string[] foldersArray, string[] fileNameToAppendArray, string dirSeparator)
		{
			string retVal;
			// count is both the number of kept segments and the next insert position, so ".."
			// steps back by one.
			int count = 0;
			List<string> filePathList = new List<string>();
			if (foldersArray != null && foldersArray.Length > 0)
			{
				foreach (var folder in foldersArray)
				{
					filePathList.Insert(count, folder);
					count++;
				}
			}

			if (fileNameToAppendArray != null && fileNameToAppendArray.Length > 0)
			{
				foreach (var folderToAppend in fileNameToAppendArray)
				{
					// "." segments are dropped.
					if (!folderToAppend.Equals(".", StringComparison.OrdinalIgnoreCase))
					{
						if (folderToAppend.Equals("..", StringComparison.OrdinalIgnoreCase))
						{
							// Example: folders ["pkg","cpl"] with "../a.mxf" give count 1, "cpl"
							// is removed, and "a.mxf" is added, so the result is prefix + "pkg" +
							// separator + "a.mxf".
							count--;
							if (count > 0)
							{
								filePathList.RemoveAt(count);
							}
							else
							{
								// A ".." that would remove the last base folder keeps it, logs an
								// error and resets count to 0.
								count = 0;
								WriteError("Error in parsing the inf file path");
							}
						}
						else
						{
							filePathList.Insert(count, folderToAppend);
							count++;
						}
					}
				}
			}
			// The prefix is prepended as is, so it must already end with its separator or "//".
			retVal = protocol + string.Join(dirSeparator, filePathList.ToArray());
			return retVal;
		}

		/// <summary>
		/// This method gets the path details from assetmap xml
		/// </summary>
		/// <param name="xmlDoc">xmlDoc doc</param>
		/// <returns>mapping of asset id and the path</returns>
		private Dictionary<string, string> GetPathDetailsFromAssetMapXMLDoc(XmlDocument xmlDoc)
		{
			Dictionary<string, string> retVal = new Dictionary<string, string>();

			XmlNode rootNode = xmlDoc.DocumentElement;
			if (rootNode != null)
			{
				string namespacePrefix = GetNamespacePrefix(rootNode, AssetMapNodeName);

				//check if root node is Asset Map element
				string rootNodeName = GetNodeNameWithPrefix(namespacePrefix, AssetMapNodeName);
				if (rootNodeName.Equals(rootNode.Name))
				{
					string assetListNodeName = GetNodeNameWithPrefix(namespacePrefix, AssetListNodeName);
					string assetNodeName = GetNodeNameWithPrefix(namespacePrefix, AssetNodeName);
					string idNodeName = GetNodeNameWithPrefix(namespacePrefix, IdNodeName);
					string chunkListNodeName = GetNodeNameWithPrefix(namespacePrefix, ChunkListNodeName);

					XmlNodeList assetMapNodeList = rootNode.ChildNodes;
					foreach (XmlNode assetMapChildNode in assetMapNodeList)
					{
						if (assetListNodeName.Equals(assetMapChildNode.Name))
						{
							XmlNodeList assetListNodeList = assetMapChildNode.ChildNodes;
							foreach (XmlNode assetListChildNode in assetListNodeList)
							{
								if (assetNodeName.Equals(assetListChildNode.Name))
								{
									string assetId = null;
									string assetPath = null;
									// An asset needs both an Id and a chunk path to be kept. If an
									// asset has several Id elements, the last non-blank one wins.
									XmlNodeList assetNodeList = assetListChildNode.ChildNodes;
									foreach (XmlNode assetChildNode in assetNodeList)
									{
										//get assetId
										if (idNodeName.Equals(assetChildNode.Name))
										{
											string id = assetChildNode.InnerText;
											if (!string.IsNullOrWhiteSpace(id))
											{
												assetId = id.Trim();
											}
										}
										//get Asset Path
										else if (chunkListNodeName.Equals(assetChildNode.Name))
										{
											assetPath = GetPathFromChunkListNode(assetChildNode, namespacePrefix);
										}
									}
									if (assetId != null && assetPath != null)
									{
										retVal[assetId] = assetPath;
									}
								}
							}
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// This method gets the Node name based on the availability of the namespace
		/// </summary>
		/// <param name="namespacePrefix">namespace</param>
		/// <param name="nodeName">node name</param>
		/// <returns>method returns the node name with namespace</returns>
		private string GetNodeNameWithPrefix(string namespacePrefix, string nodeName)
		{
			// A null prefix means no namespace prefix, so names are compared unqualified.
			string retVal = namespacePrefix == null ? nodeName : namespacePrefix + nodeName;
			return retVal;
		}

		/// <summary>
		/// This method gets the namespace if present
		/// </summary>
		/// <param name="rootNode">root node</param>
		/// <param name="rootNodeName">root node name</param>
		/// <returns>method returns the namespace taken from the Xml</returns>
		private string GetNamespacePrefix(XmlNode rootNode, string rootNodeName)
		{
			string retVal = null;
			if (rootNode != null)
			{
				System.Xml.XPath.XPathNavigator xpathNavigator = rootNode.CreateNavigator();
				IDictionary<string, string> namespaceDict = xpathNavigator.GetNamespacesInScope(XmlNamespaceScope.ExcludeXml);
				if (namespaceDict != null && namespaceDict.Count > 0)
				{
					foreach (var item in namespaceDict)
					{
						string nsPrefix = item.Key;
						// The default namespace has an empty key and is skipped, which leaves the
						// prefix null for unprefixed documents.
						if (!string.IsNullOrEmpty(nsPrefix))
						{
							string allNSprefixWithName = nsPrefix + ":" + rootNodeName;
							if (allNSprefixWithName.Equals(rootNode.Name))
							{
								// The colon is included so the prefix can be concatenated straight
								// onto a local name.
								retVal = nsPrefix + ":";
								break;
							}
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// This method gets the path from the chunkListNode
		/// </summary>
		/// <param name="chunkListXN">chunkListXN</param>
		/// <param name="namespacePrefix">namespacePrefix</param>
		/// <returns>path of chunk node</returns>
		private string GetPathFromChunkListNode(XmlNode chunkListXN, string namespacePrefix)
		{
			string retVal = null;
			string chunkNodeName = GetNodeNameWithPrefix(namespacePrefix, ChunkNodeName);
			string pathNodeName = GetNodeNameWithPrefix(namespacePrefix, PathNodeName);
			XmlNodeList chunkListNodeList = chunkListXN.ChildNodes;
			// The first Chunk that yields a non-blank Path stops the search. Within that Chunk,
			// the last non-blank Path wins.
			foreach (XmlNode chunkListChildNode in chunkListNodeList)
			{
				if (chunkNodeName.Equals(chunkListChildNode.Name))
				{
					//get the path
					XmlNodeList chunkNodeList = chunkListChildNode.ChildNodes;
					foreach (XmlNode chunkChildNode in chunkNodeList)
					{
						if (pathNodeName.Equals(chunkChildNode.Name))
						{
							string path = chunkChildNode.InnerText;
							if (!string.IsNullOrWhiteSpace(path))
							{
								retVal = path.Trim();
							}
						}
					}
				}
				//found the path
				if (retVal != null)
					break;
			}
			return retVal;
		}

		#endregion Methods

		#region Public methods

		/// <summary>
		/// this method adds the assets details in the database
		/// </summary>
		/// <param name="imfFileName">name of the imf file</param>
		/// <param name="trackIds">track ides</param>
		/// <returns>integer value representing the success or failure of the method</returns>
		public int AddAssetDetails(string imfFileName, ref List<string> trackIds)
		{
			int retVal = InValidXMLFile;
			// Slashes are normalised first so that the separator search below finds the last
			// folder boundary.
			imfFileName = imfFileName.ReplaceProperSlashForPath();
			// Any list the caller passes in is replaced. On return it holds only the ids from this
			// playlist.
			trackIds = new List<string>();
			retVal = LoadAndGetTrackFileIds(imfFileName, ref trackIds);
			//gets the asset map file name.
			if (retVal == ValidIMFFile && trackIds.Count > 0)
			{
				string dirSeparator = imfFileName.GetDirectorySeparatorForPath();
				int lastIndexOfSlash = imfFileName.LastIndexOf(dirSeparator);
				// The path must contain a separator. If it has none, LastIndexOf gives -1 and
				// Substring throws, and nothing here catches it.
				string parentFolder = imfFileName.Substring(0, lastIndexOfSlash);
				string assetMapFilePath = parentFolder + dirSeparator + AssetMapFileName;
				Dictionary<string, string> pathDetails = GetPathDetailsFromAssetMap(trackIds, assetMapFilePath, parentFolder);
				if (pathDetails != null)
				{
					DateTime currentDate = DateTime.Now;
					// pathDetails may be empty when the map has no usable assets. It is still
					// passed on, and the result decides the code.
					bool result = AssetDetailsProcess.Instance.AddAssetDetails(pathDetails, currentDate);
					//assets not added in database
					if (!result)
						retVal = ValidIMFFileButAssetsNotAdded;
				}
				else //asset map xml has an issue
				{
					retVal = ValidIMFFileButAssetMapXMLNotValid;
				}
			}

			return retVal;
		}

		/// <summary>
		/// this method gets the track ids
		/// </summary>
		/// <param name="trackFileIds">track file ids</param>
		/// <param name="imfDatabaseXmlData">imfDatabaseXmlData</param>
		/// <returns></returns>
		public bool GetAssetDetailsXml(ref List<string> trackFileIds, out string imfDatabaseXmlData)
		{
			bool retVal = false;
			imfDatabaseXmlData = string.Empty;
			DateTime currentDateTime = DateTime.Now;
			// trackFileIds is passed by reference, so the lookup may change the caller's list.
			Dictionary<string, string> assetDetails = AssetDetailsProcess.Instance.GetAssetDetails(ref trackFileIds, currentDateTime);
			string xmlData;
			// False when there are no records or the XML could not be built. imfDatabaseXmlData
			// then stays empty.
			retVal = CreateDataForAssetsXml(assetDetails, out xmlData);
			if (retVal)
			{
				imfDatabaseXmlData = xmlData;
			}
			return retVal;
		}

		/// <summary>
		/// this method loads the assetdetails and get the assets xml data.
		/// </summary>
		/// <param name="imfFileName">imfFileName</param>
		/// <param name="imfDatabaseXmlData">imfDatabaseXmlData</param>
		public int LoadAndGetAssetDetailsXml(string imfFileName, out string imfDatabaseXmlData)
		{
			int retVal = InValidXMLFile;
			imfDatabaseXmlData = string.Empty;
			List<string> trackFileIds = new List<string>();
			// Unlike AddAssetDetails, the path is used without slash normalisation. Nothing is
			// written to the database.
			retVal = LoadAndGetTrackFileIds(imfFileName, ref trackFileIds);
			if (retVal == ValidIMFFile && trackFileIds.Count > 0)
			{
				DateTime currentTime = DateTime.Now;
				Dictionary<string, string> assetDetails = AssetDetailsProcess.Instance.GetAssetDetails(ref trackFileIds, currentTime);
				string xmlData;
				if (CreateDataForAssetsXml(assetDetails, out xmlData))
				{
					imfDatabaseXmlData = xmlData;
				}
			}
			// The code reflects only the playlist parse. A failed lookup or XML build leaves the
			// output empty with ValidIMFFile.
			return retVal;
		}

		/// <summary>
		/// this method creates the assetxml file by loading all the assets from the database 
		/// </summary>
		/// <param name="assetDetails">kvp of asset id and its path </param>
		/// <param name="xmlData">returns the xmlData</param>
		private bool CreateDataForAssetsXml(Dictionary<string, string> assetDetails, out string xmlData)
		{
			bool retVal = false;
			xmlData = string.Empty;
			XmlDocument xmlDoc = new XmlDocument();
			// A null or empty dictionary gives false and an empty string.
			if (assetDetails != null && assetDetails.Count > 0)
			{
				try
				{
					// Output shape: <Assets><Asset uuid="id" path="path"/>...</Assets>.
					// XmlDocument escapes the attribute values.
					XmlNode root = xmlDoc.CreateNode(XmlNodeType.Element, "Assets", string.Empty);
					foreach (var kvp in assetDetails)
					{
						XmlNode xn = xmlDoc.CreateNode(XmlNodeType.Element, AssetNodeName, string.Empty);
						XmlAttribute uuid = xmlDoc.CreateAttribute("uuid");
						uuid.Value = kvp.Key;
						XmlAttribute path = xmlDoc.CreateAttribute("path");
						path.Value = kvp.Value;
						xn.Attributes.Append(uuid);
						xn.Attributes.Append(path);
						root.AppendChild(xn);
					}
					xmlDoc.AppendChild(root);
					xmlData = xmlDoc.InnerXml;
					retVal = true;
				}
				catch (Exception ex)
				{
					retVal = false;
					WriteError("Failed to create the asset xml file. " + ex.StackTrace);
				}
			}
			return retVal;
		}

		/// <summary>
		/// this method checks if the track details xml exists or not. if not it creates it
		/// </summary>
		/// <param name="fileNamePath">file name</param>
		/// <param name="trackDetailsFilePath">trackDetailsFilePath</param>
		/// <returns>integer</returns>
		public int CheckAndCreateTrackDetailsXml(string fileNamePath, out string trackDetailsFilePath)
		{
			trackDetailsFilePath = string.Empty;
			//if the xml does not exist create one
			List<string> trackFileIds = new List<string>();
			int result = AddAssetDetails(fileNamePath, ref trackFileIds);
			// The asset XML is still built when the database add failed, from whatever
			// GetAssetDetails returns for these ids.
			if (result == ValidIMFFile || result == ValidIMFFileButAssetsNotAdded)
			{
				if (trackFileIds != null && trackFileIds.Count > 0)
				{
					try
					{
						string xmlData;
						bool recordsFound = GetAssetDetailsXml(ref trackFileIds, out xmlData);
						// If no records come back, the output path stays empty while the code
						// stays as AddAssetDetails returned it.
						if (recordsFound && !string.IsNullOrEmpty(xmlData))
						{
							string xmlFilePath = GetTempXmlFilePath("Assets_", ".xml");
							// The file is left in the temp folder, and deleting it is up to the
							// caller.
							xmlData.WriteXmlDataToFile(xmlFilePath);
							trackDetailsFilePath = xmlFilePath;
						}
					}
					catch (Exception ex)
					{
						// Only failures while reading records back or writing the file give this
						// code. Failures inside AddAssetDetails keep its own codes.
						result = ValidIMFFileButXmlCreationFailed;
						WriteError("Failed to create xml. " + ex.Message);
					}
				}
			}
			return result;
		}

		#endregion Public methods
	}
}
