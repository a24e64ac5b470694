using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using IXMEBEX.Aurora.Shared.Errors;
using AuroraTray.Properties;
using System.Diagnostics;

namespace AuroraTray.MD5Hash
{
    public class MD5HashUtility
    {
        protected HashAlgorithm hashAlgorithm;
        protected byte[] hash;
        /// <summary>
        /// Bytes read per block, 100000 by default; a file of 250000 bytes is read in blocks of
        /// 100000, 100000 and 50000.
        /// </summary>
        protected int bufferSize = 100000;

        /// <summary>
        /// Construct the object by passing with the HashAlgorithm instance.
        /// </summary>
        /// <param name="hashAlgorithm"></param>
        public MD5HashUtility(HashAlgorithm hashAlgorithm)
        {
            this.hashAlgorithm = hashAlgorithm;
        }

        /// <summary>
        /// Do the hasing in the passed stream.
        /// </summary>
        /// <param name="stream">File or any other stream</param>
        /// <returns>byte of array</returns>
        public byte[] ComputeHash(Stream stream)
        {
            // Cleared first so Hash reads null if this call throws before finishing.
            hash = null;
            // Create a buffer of the specified size
            int buffSize = bufferSize;
            byte[] buff;  // this will contain valid buffers only
            byte[] dummy = new byte[buffSize];  // this will contain dummy buffers

            long streamLength = stream.Length;
            int readBytes = 0;
            int dummyReadBytes = 0;
            long totalBytes = 0;


            // Read bytes from the stream
            dummyReadBytes = stream.Read(dummy, 0, dummy.Length);
            // The first block is read ahead so the loop always holds back one block; the last
            // block read is never sent by TransformBlock and goes to TransformFinalBlock instead.
            readBytes += dummyReadBytes;
            totalBytes += dummyReadBytes;

            // Cycle until there are no blocks left
            do
            {
                // set the number of valid bytes
                dummyReadBytes = readBytes;

                // get the current valid buffer and assign the dummy buffer to it
                buff = dummy;

                // create a new dummy buffer
                dummy = new byte[buffSize];

                // fill the dummy buffer with what's left in the stream
                readBytes = stream.Read(dummy, 0, dummy.Length);

                // total the read bytes
                totalBytes += readBytes;

                // check to see if nothing was read
                // use TransformBlock to send the current valid buffer to the 
                // buffer cycle 
                if (readBytes != 0)
                    hashAlgorithm.TransformBlock(buff, 0, dummyReadBytes, buff, 0);

            } while (readBytes != 0);


            // send the last valid buffer as the final block
            this.hashAlgorithm.TransformFinalBlock(buff, 0, dummyReadBytes);

            // return the hash
            return this.hash = this.hashAlgorithm.Hash;

        }


        public int BufferSize
        {
            get { return this.bufferSize; }
            set { this.bufferSize = value; }
        }

        public byte[] Hash
        {
            get
            {
                return this.hash;
            }
        }

        public override string ToString()
        {

            // Lowercase hex, two characters per byte; this differs in case from the uppercase
            // strings built in DOMD5Hash.
            string st = "";
            byte[] arr = this.Hash;
            foreach (byte b in arr)
            {
                st += b.ToString("x2");
            }

            return st;

        }

        public bool CompareHashes(string beforeCopyMDHash, string afterCopyMDHash)
        {

            bool compareStatus = false;
            // An empty or null hash never matches, even if both are empty.
            if (!string.IsNullOrEmpty(beforeCopyMDHash) && !string.IsNullOrEmpty(afterCopyMDHash))
            {
                // Ordinal, case-sensitive comparison, so both strings must use the same hex case.
                if (beforeCopyMDHash.Equals(afterCopyMDHash))
                {
                    compareStatus = true;
                }
            }
            return compareStatus;
        }

        /// <summary>
        /// Hashes the source, copies it, hashes the copy and returns true only when both hashes
        /// match; any exception is logged and false is returned.
        /// </summary>
        public static bool DOMD5Hash(string containerPath, string newConatainerPath)
        {
            bool verifyStatus = false;
            try
            {
                //IT HASH THE ORIGINAL CONTAINER.
                HashAlgorithm algorithm = new MD5CryptoServiceProvider();
                // A fresh algorithm instance is used for each file, since one HashAlgorithm is
                // finalised by TransformFinalBlock after a single ComputeHash.
                MD5HashUtility util = new MD5HashUtility(algorithm);

                // Despite their names, newContainerHashCode holds the source hash and
                // originalContainerHashCode holds the copy's hash.
                string newContainerHashCode = string.Empty, originalContainerHashCode = string.Empty;

                FileStream fileStream = new FileStream(containerPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                util.ComputeHash(fileStream);



                byte[] hash = util.Hash;

                StringBuilder stringBuilder = new StringBuilder();

                foreach (byte b in hash)

                    stringBuilder.Append(string.Format("{0:X2}", b));
                newContainerHashCode = stringBuilder.ToString();
                fileStream.Close();
                fileStream.Dispose();

                //Copy tht original container.

                File.Copy(containerPath, newConatainerPath);



                fileStream = new FileStream(newConatainerPath, FileMode.Open, FileAccess.Read, FileShare.Read);

                //Create the hash of the copied container.
                
                algorithm = new MD5CryptoServiceProvider();
                util = new MD5HashUtility(algorithm);
                util.ComputeHash(fileStream);
                hash = util.Hash;
                stringBuilder = new StringBuilder();
                foreach (byte b in hash)
                    stringBuilder.Append(string.Format("{0:X2}", b));

                originalContainerHashCode = stringBuilder.ToString();
                fileStream.Close();
                fileStream.Dispose();

               // Both strings are built with {0:X2}, so they share uppercase hex and compare as
               // equal when the bytes match.
               verifyStatus = util.CompareHashes(newContainerHashCode, originalContainerHashCode);

            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("DOMD5Hash exception: " + ex.Message, Resources.TrayAppName,
                    EventLogEntryType.Error, Resources.EventViewerFolder);

                EventLogger.WriteToEventLog("Updating the hotfoldetitem table with status 'Moved' for " + containerPath, Resources.TrayAppName,
                     EventLogEntryType.Information, Resources.EventViewerFolder);
                System.Console.WriteLine("Exception " + ex);
            }

            return verifyStatus;
        }
    }
}
