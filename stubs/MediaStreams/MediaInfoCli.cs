// REPLACEMENT for the product's MediaStreams.dll (media file inspection), which cannot be had.
// Only the types and members the master controller (MasterController.Business) uses are here: StreamInfo, which MasterController.Business
// loads by path in a separate AppDomain to list a file's streams, and MediaFileDetailedInfo, which
// smart templates test. The work is done by Debian's `mediainfo` command (MediaInfoLib), run as
// `mediainfo --Output=XML <path>`; its tracks fill the members. What MediaInfoLib reads, this
// reads: local files and, through its libcurl reader, http(s)/ftp URLs (S3 URLs with credentials
// in them are signed by MediaInfoLib with signature V4).
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Xml;

namespace MediaStreams
{
    /// <summary>
    /// Runs mediainfo on one file and gives access to its tracks.
    /// </summary>
    internal class MediaInfoCli
    {
        private readonly XmlDocument output = new XmlDocument();
        private readonly XmlNamespaceManager names;

        /// <summary>
        /// Reads the file; options are MediaInfoLib options passed on as --name=value. Throws with
        /// mediainfo's own message when it finds no file there.
        /// </summary>
        public MediaInfoCli(string filePath, params string[] options)
        {
            StringBuilder arguments = new StringBuilder("--Output=XML");
            foreach (string option in options)
            {
                arguments.Append(" \"--").Append(Escape(option)).Append('"');
            }

            arguments.Append(" \"").Append(Escape(filePath)).Append('"');
            ProcessStartInfo start = new ProcessStartInfo("mediainfo", arguments.ToString());
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.StandardOutputEncoding = Encoding.UTF8;
            string error;
            using (Process process = Process.Start(start))
            {
                var errorText = process.StandardError.ReadToEndAsync();
                output.LoadXml(process.StandardOutput.ReadToEnd());
                process.WaitForExit();
                error = errorText.Result.Trim();
            }

            names = new XmlNamespaceManager(output.NameTable);
            names.AddNamespace("mi", "https://mediaarea.net/mediainfo");
            General = Tracks("General").Count > 0 ? Tracks("General")[0] : null;
            if (General == null)
            {
                throw new Exception(string.IsNullOrEmpty(error) ? "Cannot open media file " + filePath : error);
            }
        }

        /// <summary>
        /// The file's General track (container and file properties).
        /// </summary>
        public XmlNode General { get; private set; }

        /// <summary>
        /// The tracks of one kind (Video, Audio, Text, Other, Menu, General) in file order.
        /// </summary>
        public XmlNodeList Tracks(string type)
        {
            return output.SelectNodes("/mi:MediaInfo/mi:media/mi:track[@type='" + type + "']", names);
        }

        /// <summary>
        /// A field of a track (or of its "extra" fields), or an empty string when mediainfo does
        /// not give it.
        /// </summary>
        public string Text(XmlNode track, string field)
        {
            XmlNode node = track.SelectSingleNode("mi:" + field + "|mi:extra/mi:" + field, names);
            return node == null ? string.Empty : node.InnerText.Trim();
        }

        /// <summary>
        /// A whole-number field; UInt32.MaxValue when it is missing.
        /// </summary>
        public UInt32 Number(XmlNode track, string field)
        {
            double value;
            if (double.TryParse(Text(track, field), NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value >= 0 && value < UInt32.MaxValue)
            {
                return Convert.ToUInt32(Math.Round(value));
            }

            return UInt32.MaxValue;
        }

        /// <summary>
        /// A decimal field; NaN when it is missing.
        /// </summary>
        public Single Decimal(XmlNode track, string field)
        {
            Single value;
            return Single.TryParse(Text(track, field), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : Single.NaN;
        }

        /// <summary>
        /// A duration (mediainfo gives seconds) in milliseconds; NaN when it is missing.
        /// </summary>
        public Single Milliseconds(XmlNode track)
        {
            return Decimal(track, "Duration") * 1000;
        }

        /// <summary>
        /// A date field ("2020-01-31 10:00:00 UTC", "UTC 2020-01-31 10:00:00"); DateTime.MaxValue
        /// when it is missing or not a real date.
        /// </summary>
        public DateTime Date(XmlNode track, string field)
        {
            string text = Text(track, field);
            bool utc = text.Contains("UTC");
            DateTime value;
            text = text.Replace("UTC", string.Empty).Trim();
            if (text.Length >= 19 && DateTime.TryParseExact(text.Substring(0, 19), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return utc ? DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime() : value;
            }

            return DateTime.MaxValue;
        }

        /// <summary>
        /// Quotes for Mono's argument splitting: backslash and double quote are escaped.
        /// </summary>
        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
