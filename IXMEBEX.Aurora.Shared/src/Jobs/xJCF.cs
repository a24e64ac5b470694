using System;
using System.IO;
using System.Xml.Serialization;

namespace IXMEBEX.Aurora.Shared.Jobs
{
    /// <summary>
    /// A job control file (.xjcf): an XML file that asks for a media file to be checked with a
    /// template. Dropped into the container folder's xJCF folder, it is copied on with the
    /// outcome filled in.
    /// </summary>
    [XmlRoot("xJCF")]
    public class xJCF
    {
        /// <summary>
        /// sets or gets the id of the job made from the file
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// sets or gets the version of the file format
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// sets or gets the system the file was made on
        /// </summary>
        public string SystemId { get; set; }

        /// <summary>
        /// sets or gets the name of the file
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// sets or gets the time the file was made
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// sets or gets the time the check is due
        /// </summary>
        public DateTime DueDate { get; set; }

        /// <summary>
        /// sets or gets the user the job is added for
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// sets or gets the user's password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// sets or gets the path of the media file to check
        /// </summary>
        public string SourcePath { get; set; }

        /// <summary>
        /// sets or gets the name of the template to check with
        /// </summary>
        public string Template { get; set; }

        /// <summary>
        /// sets or gets the outcome of the job
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// Reads a job control file.
        /// </summary>
        /// <param name="path">path of the file</param>
        public static xJCF Read(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(xJCF));
            using (FileStream stream = File.OpenRead(path))
            {
                return (xJCF)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes the job control file, replacing any file at the path.
        /// </summary>
        /// <param name="path">path of the file</param>
        public void Write(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(xJCF));
            using (FileStream stream = File.Create(path))
            {
                serializer.Serialize(stream, this);
            }
        }
    }
}
