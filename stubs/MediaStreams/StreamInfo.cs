// REPLACEMENT for MediaStreams.StreamInfo (see MediaInfoCli.cs): the stream list of a media file
// as the XML MasterController.Business's JobLogic.GetContainerStreams reads.
using System;
using System.Xml;

namespace MediaStreams
{
    /// <summary>
    /// Builds a media file's stream list; MasterController.Business creates it by reflection in its own AppDomain.
    /// </summary>
    public class StreamInfo
    {
        /// <summary>
        /// Returns StreamInfo/Streams/Stream[@Number]/{StreamName, StreamID, StreamDuration,
        /// StreamType} for the file's video, audio and text tracks, with StreamInfo/IsTruncated
        /// and StreamInfo/Is4KVideo ("Yes"/"No"), or ErrorCondition/error with the reason when
        /// the file cannot be read. encryptionKey (the Base64 AES key of the media's .key file)
        /// and checkSideCarFiles ("1") go to MediaInfoLib's File_Encryption_Key and
        /// File_CheckSideCarFiles options. The IMF asset database file, the signature version and
        /// the session token have no mediainfo counterpart and are not used: a CPL's assets are
        /// found through its package's ASSETMAP, and an S3 URL is signed from the credentials in
        /// it.
        /// </summary>
        public string BuildMediaInfoXmlWithKey(string encryptionKey, string checkSideCarFiles, string filePath, string imfDatabaseXmlFilePath, string signatureVersion, string sessionTokens)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                MediaInfoCli mediaInfo = new MediaInfoCli(filePath, Options(encryptionKey, checkSideCarFiles));
                XmlElement root = Add(xml, xml, "StreamInfo", null);
                XmlElement streams = Add(xml, root, "Streams", null);
                bool is4KVideo = false;
                int number = 0;
                foreach (string type in new[] { "Video", "Audio", "Text" })
                {
                    foreach (XmlNode track in mediaInfo.Tracks(type))
                    {
                        number++;
                        XmlElement stream = Add(xml, streams, "Stream", null);
                        stream.SetAttribute("Number", number.ToString());
                        string id = mediaInfo.Text(track, "ID");
                        Add(xml, stream, "StreamName", mediaInfo.Text(track, "Format") == string.Empty ? type : mediaInfo.Text(track, "Format"));
                        Add(xml, stream, "StreamID", id == string.Empty ? number.ToString() : id);
                        Add(xml, stream, "StreamDuration", Runtime(mediaInfo.Milliseconds(track)));
                        Add(xml, stream, "StreamType", type);
                        is4KVideo |= type == "Video" && mediaInfo.Number(track, "Width") != UInt32.MaxValue && mediaInfo.Number(track, "Width") >= 3840;
                    }
                }

                Add(xml, root, "IsTruncated", mediaInfo.Text(mediaInfo.General, "IsTruncated") == "Yes" ? "Yes" : "No");
                Add(xml, root, "Is4KVideo", is4KVideo ? "Yes" : "No");
            }
            catch (Exception e)
            {
                xml = new XmlDocument();
                Add(xml, Add(xml, xml, "ErrorCondition", null), "error", e.Message);
            }

            return xml.OuterXml;
        }

        /// <summary>
        /// The MediaInfoLib options for the key and the sidecar check, when given.
        /// </summary>
        internal static string[] Options(string encryptionKey, string checkSideCarFiles)
        {
            var options = new System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(encryptionKey))
            {
                options.Add("File_Encryption_Key=" + encryptionKey);
            }

            if (checkSideCarFiles == "1")
            {
                options.Add("File_CheckSideCarFiles=1");
            }

            return options.ToArray();
        }

        /// <summary>
        /// A duration as hh:mm:ss.fff, or "Unknown".
        /// </summary>
        private static string Runtime(Single milliseconds)
        {
            return Single.IsNaN(milliseconds) ? "Unknown" : string.Format(@"{0:00}:{1:mm\:ss\.fff}", Math.Floor(milliseconds / 3600000), TimeSpan.FromMilliseconds(milliseconds));
        }

        private static XmlElement Add(XmlDocument xml, XmlNode parent, string name, string text)
        {
            XmlElement element = xml.CreateElement(name);
            if (text != null)
            {
                element.InnerText = text;
            }

            parent.AppendChild(element);
            return element;
        }
    }
}
