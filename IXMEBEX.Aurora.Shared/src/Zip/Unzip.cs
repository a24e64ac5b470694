using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;

namespace IXMEBEX.Aurora.Shared.Zip
{
    /// <summary> A zip archive on disk, opened to add files to it or to read them out (DotNetZip). </summary>
    public class Unzip
    {
        /// <summary> How a file is stored in the archive. </summary>
        public enum Compression : ushort { Store = 0, Deflate = 8 }

        /// <summary> One file of the archive's central directory. </summary>
        public class ZipFileEntry
        {
            public string FilenameInZip;
        }

        private readonly ZipFile zip;
        private readonly string fileName;
        private readonly FileAccess access;

        private Unzip(ZipFile zip, string fileName, FileAccess access)
        {
            this.zip = zip;
            this.fileName = fileName;
            this.access = access;
        }

        /// <summary> Starts a new archive that Close writes to the file. </summary>
        public static Unzip Create(string fileName, string comment)
        {
            return new Unzip(new ZipFile { Comment = comment }, fileName, FileAccess.Write);
        }

        /// <summary> Opens an existing archive for reading or for adding files. </summary>
        public static Unzip Open(string fileName, FileAccess access)
        {
            return new Unzip(ZipFile.Read(fileName), fileName, access);
        }

        public void AddFile(Compression method, string pathName, string fileNameInZip, string comment)
        {
            ZipEntry entry = zip.AddFile(pathName, "");
            entry.FileName = fileNameInZip;
            entry.Comment = comment;
            entry.CompressionMethod = (CompressionMethod)method;
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            return zip.Entries.Select(e => new ZipFileEntry { FilenameInZip = e.FileName }).ToList();
        }

        public void ExtractFile(ZipFileEntry entry, string fileName)
        {
            using (FileStream output = File.Create(fileName))
            {
                zip[entry.FilenameInZip].Extract(output);
            }
        }

        /// <summary> Writes the archive when it was opened for writing, and releases it. </summary>
        public void Close()
        {
            if (access != FileAccess.Read)
            {
                zip.Save(fileName);
            }
            zip.Dispose();
        }
    }
}
