/*
 * Packs XML strings into a zip archive returned as bytes, and unpacks zip bytes back into name/XML
 * pairs. Both directions go through a fresh random folder on disk: GetZipFilesBytes writes each
 * document as an .xml file and appends it to an archive there, while GetUnzipFiles writes the
 * archive there and extracts its entries. Each public method deletes its folder only after it has
 * finished reading from it. The Unzip type does the archive reading and writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace IXMEBEX.Aurora.Shared.Zip
{
	/// <summary> Zip Unzip static utility class. </summary>
	public static class ZipUnzip
	{
		/// <summary> Buffer size. </summary>
		const long BUFFER_SIZE =  4096;
		/// <summary>Converts input files to byte array.</summary>
		public static byte[] GetZipFilesBytes(List<ZipFileInfo> files, string zipFileName)
		{
			DirectoryInfo tempPath = GetTempZipDirectoryInfo();
			string tempFilePath = Path.Combine(tempPath.FullName, zipFileName) + ".zip";
			foreach (ZipFileInfo file in files)
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external resources such as DTDs or entities referenced by the
				// content are not fetched during parsing.
				doc.XmlResolver = null;
				doc.LoadXml(file.Content);
				String filePath = Path.Combine(tempPath.FullName, file.Name + ".xml");
				Xml.WriteXmlDoc(doc, filePath);
				// The first call creates the archive and later calls reopen it for writing, so
				// each file is appended and the archive is closed between additions.
				AddFileToZip(tempFilePath, filePath);
			}
			// The archive bytes are read before the recursive delete because the archive file
			// lives inside the folder being removed.
			var fileContents = File.ReadAllBytes(tempFilePath);
			tempPath.Delete(true);
			return fileContents;
		}
		/// <summary> Get Unzip files information. </summary>
		public static List<ZipFileInfo> GetUnzipFiles(Byte[] zipFileContent, string zipFileName)
		{
			DirectoryInfo tempPath = GetTempZipDirectoryInfo();
			// The extension is stripped and ".zip" is appended, so "data.zip" and "data" both
			// become "data.zip".
			string tempFilePath = Path.Combine(tempPath.FullName, Path.GetFileNameWithoutExtension(zipFileName)) + ".zip";
			List<ZipFileInfo> files = new List<ZipFileInfo>();
			File.WriteAllBytes(tempFilePath,zipFileContent);
			GetFilesFromZip(tempFilePath, tempPath.FullName);
			// The "*.xml" filter keeps the archive copy itself out of the result, along with any
			// extracted entry with another extension.
			foreach (FileInfo item in tempPath.GetFiles("*.xml"))
			{
				// Returned names keep the ".xml" extension, whereas GetZipFilesBytes appends
				// ".xml" to the names it is given.
				string fileName = Path.GetFileName(item.Name);
				string xml = File.ReadAllText(Path.Combine(tempPath.FullName, item.Name));
				files.Add(new ZipFileInfo(fileName, xml));
			}
			tempPath.Delete(true);
			return files;
		}
		/// <summary>Get Temporary Zip directory.</summary>
		private static DirectoryInfo GetTempZipDirectoryInfo()
		{
			DirectoryInfo rootDir = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
			DirectoryInfo obratiaDir = GetSubDirectoryInfo(rootDir, "Obratia");
			DirectoryInfo auroraDir = GetSubDirectoryInfo(obratiaDir, "Aurora");
			DirectoryInfo tempZipDir = GetSubDirectoryInfo(auroraDir, "TempZip");
			// make a unique directory name from a random file name:
			string uniqueUser = Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
			DirectoryInfo uniqueUserDir = GetSubDirectoryInfo(tempZipDir, uniqueUser);
			return uniqueUserDir;
		}
		/// <summary>Get sub directory information.</summary>
		private static DirectoryInfo GetSubDirectoryInfo(DirectoryInfo rootDirectory, string subDirectory)
		{
			var subDir =
			new DirectoryInfo(Path.Combine(rootDirectory.FullName, subDirectory));
			if (!subDir.Exists)
			{
				subDir.Create();
			}
			return subDir;
		}
		/// <summary>Add file to Zip.</summary>
		private static void AddFileToZip(string zipFilename, string fileToAdd)
		{
			Unzip unzip;
			if (!File.Exists(zipFilename))
			{
				unzip = Unzip.Create(zipFilename, "Export Template");
			}
			else
			{
				unzip = Unzip.Open(zipFilename, FileAccess.Write);
			}
			// Only the bare file name is stored in the archive, so entries carry no folder path.
			unzip.AddFile(Unzip.Compression.Deflate, fileToAdd, Path.GetFileName(fileToAdd), "");
			unzip.Close();
		}
		/// <summary>Get files from Zip.</summary>
		private static void GetFilesFromZip(string zipFilePath, string tempFolderPath)
		{
			Unzip unzip = Unzip.Open(zipFilePath, FileAccess.Read);
			List<Unzip.ZipFileEntry> dir = unzip.ReadCentralDir();
			foreach (Unzip.ZipFileEntry entry in dir)
			{
				// Folder parts of entry names are dropped, so entries with the same file name in
				// different folders map to the same path.
				var savePath = Path.Combine(tempFolderPath, Path.GetFileName(entry.FilenameInZip));
				unzip.ExtractFile(entry, savePath);
			}
			unzip.Close();
		}
		/// <summary>Copy to stream.</summary>
		private static void CopyToStream(FileStream inputStream, Stream outputStream)
		{
			// The buffer is the stream length capped at 4096: a 1000-byte stream gets a 1000-byte
			// buffer, and an empty stream gets a zero-length buffer, so Read returns 0 at once.
			long bufferSize = inputStream.Length < BUFFER_SIZE ? inputStream.Length : BUFFER_SIZE;
			var buffer = new byte[bufferSize];
			int bytesRead = 0;
			long bytesWritten = 0;
			while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) != 0)
			{
				outputStream.Write(buffer, 0, bytesRead);
				bytesWritten += bufferSize;
			}
		}
		/// <summary>Copy file to stream.</summary>
		private static void CopyToFileStream(Stream inputStream, FileStream outputStream)
		{
			long bufferSize = inputStream.Length < BUFFER_SIZE ? inputStream.Length : BUFFER_SIZE;
			var buffer = new byte[bufferSize];
			int bytesRead = 0;
			long bytesWritten = 0;
			while ((bytesRead = inputStream.Read(buffer, 0, buffer.Length)) != 0)
			{
				outputStream.Write(buffer, 0, bytesRead);
				bytesWritten += bufferSize;
			}
		}
	}
}
