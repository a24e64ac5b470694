// REPLACEMENT for MediaStreams.MediaFileDetailedInfo and its parts (see MediaInfoCli.cs): the
// file, container and stream properties that MasterController.Business's smart templates test, filled from mediainfo's
// tracks. Unknown numbers are UInt32.MaxValue, unknown durations, rates and ratios NaN, unknown
// dates DateTime.MaxValue, unknown enum values __UnKnown__, unknown texts empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace MediaStreams
{
    /// <summary>
    /// Everything a smart template condition can test about one media file.
    /// </summary>
    public class MediaFileDetailedInfo
    {
        /// <summary>
        /// Reads the file with mediainfo; throws with mediainfo's message when it cannot. The
        /// signature version and session token have no mediainfo counterpart and are not used
        /// (an S3 URL is signed from the credentials in it).
        /// </summary>
        public MediaFileDetailedInfo(string filePath, string signatureVersion, string sessionTokens)
        {
            MediaInfoCli mediaInfo = new MediaInfoCli(filePath);
            XmlNode general = mediaInfo.General;
            file = new FileDetailedInfo(filePath, mediaInfo);
            container = new ContainerDetailedInfo
            {
                Format = mediaInfo.Text(general, "Format"),
                Format_Profile = mediaInfo.Text(general, "Format_Profile"),
                Commercial_Profile = mediaInfo.Text(general, "Format_Commercial_IfAny"),
                Duration = mediaInfo.Milliseconds(general),
                EncodedDate = mediaInfo.Date(general, "Encoded_Date"),
                BitsPerSecond = mediaInfo.Number(general, "OverallBitRate"),
                MXFCompanyName = mediaInfo.Text(general, "Encoded_Application_CompanyName"),
                MXFProductName = mediaInfo.Text(general, "Encoded_Application_Name"),
                MXFVersion = mediaInfo.Text(general, "Encoded_Application_Version")
            };
            videoStreams = new List<VideoStreamDetailedInfo>();
            foreach (XmlNode track in mediaInfo.Tracks("Video"))
            {
                string wrapping = mediaInfo.Text(track, "Format_Settings_Wrapping");
                videoStreams.Add(new VideoStreamDetailedInfo
                {
                    Format = mediaInfo.Text(track, "Format"),
                    FormatCommercial = mediaInfo.Text(track, "Format_Commercial_IfAny"),
                    Profile = Parse<VideoProfileValues>("_" + mediaInfo.Text(track, "Format_Profile").Replace(" ", "").Replace('.', '_').Replace(':', '_').Replace('-', '_')),
                    Level = Parse<VideoLevelValues>(Level(mediaInfo.Text(track, "Format_Level"))),
                    BitDepth = mediaInfo.Number(track, "BitDepth"),
                    BitRateMode = Parse<BitRateModeValues>(mediaInfo.Text(track, "BitRate_Mode")),
                    BitsPerSecond = mediaInfo.Number(track, "BitRate"),
                    AspectRatio = mediaInfo.Decimal(track, "DisplayAspectRatio"),
                    ActivePictureWidth = mediaInfo.Number(track, "Width"),
                    ActivePictureHeight = mediaInfo.Number(track, "Height"),
                    ChromaProfile = mediaInfo.Text(track, "ChromaSubsampling"),
                    ColorSpace = Parse<ColorSpaceValues>(mediaInfo.Text(track, "ColorSpace")),
                    CodecCategory = VideoCodecCategory(mediaInfo.Text(track, "Format"), mediaInfo.Text(track, "Format_Version"), mediaInfo.Text(track, "CodecID")),
                    Duration = mediaInfo.Milliseconds(track),
                    FrameRate = mediaInfo.Decimal(track, "FrameRate"),
                    ScanType = Parse<ScanTypeValues>(mediaInfo.Text(track, "ScanType")),
                    ScanOrder = Parse<ScanOrderValues>(mediaInfo.Text(track, "ScanOrder")),
                    Wrapping = Parse<WrappingValues>(WrappingPart(wrapping, 0))
                });
            }

            audioStreams = new List<AudioStreamDetailedInfo>();
            foreach (XmlNode track in mediaInfo.Tracks("Audio"))
            {
                string wrapping = mediaInfo.Text(track, "Format_Settings_Wrapping");
                audioStreams.Add(new AudioStreamDetailedInfo
                {
                    Format = mediaInfo.Text(track, "Format"),
                    BitDepth = mediaInfo.Number(track, "BitDepth"),
                    BitRateMode = Parse<BitRateModeValues>(mediaInfo.Text(track, "BitRate_Mode")),
                    BitsPerSecond = mediaInfo.Number(track, "BitRate"),
                    ChannelCount = mediaInfo.Number(track, "Channels"),
                    SampleRateHz = mediaInfo.Number(track, "SamplingRate"),
                    CodecCategory = AudioCodecCategory(mediaInfo.Text(track, "Format"), mediaInfo.Text(track, "Format_Profile")),
                    Duration = mediaInfo.Milliseconds(track),
                    Wrapping = Parse<WrappingValues>(WrappingPart(wrapping, 0)),
                    WrappingType = Parse<WrappingTypeValues>(WrappingPart(wrapping, 1).Replace('.', '_').Replace(' ', '_').Replace('-', '_'))
                });
            }

            ancillaryStream = new List<AncillaryStreamDetailedInfo>();
            foreach (string type in new[] { "Text", "Other" })
            {
                foreach (XmlNode track in mediaInfo.Tracks(type))
                {
                    string format = mediaInfo.Text(track, "Format");
                    bool isSCTE35 = format.Contains("SCTE 35");
                    // Of the other tracks (time codes and the like) only SCTE 35 cues are ancillary data.
                    if (type == "Text" || isSCTE35)
                    {
                        ancillaryStream.Add(new AncillaryStreamDetailedInfo { Format = format, MuxingMode = mediaInfo.Text(track, "MuxingMode"), isSCTE35presents = isSCTE35 });
                    }
                }
            }
        }

        public FileDetailedInfo file { get; private set; }

        public ContainerDetailedInfo container { get; private set; }

        public List<VideoStreamDetailedInfo> videoStreams { get; private set; }

        public List<AudioStreamDetailedInfo> audioStreams { get; private set; }

        public List<AncillaryStreamDetailedInfo> ancillaryStream { get; private set; }

        /// <summary>
        /// An enum value by name, ignoring case; __UnKnown__ when the name is not one of it.
        /// </summary>
        private static T Parse<T>(string name) where T : struct
        {
            T value;
            return Enum.TryParse(name, true, out value) && Enum.IsDefined(typeof(T), value) ? value : default(T);
        }

        /// <summary>
        /// mediainfo's level as the enum names it: "4.1" gives L4_1, "3" gives L3_0, "High 1440"
        /// gives High1440, "L2" stays.
        /// </summary>
        private static string Level(string level)
        {
            if (level.Length > 0 && char.IsDigit(level[0]))
            {
                return "L" + (level.Contains(".") ? level : level + ".0").Replace('.', '_');
            }

            return level.Replace(" ", "");
        }

        /// <summary>
        /// mediainfo's wrapping "Frame (AES)": part 0 is the wrapping (Frame), part 1 the type
        /// in brackets (AES), empty when absent.
        /// </summary>
        private static string WrappingPart(string wrapping, int part)
        {
            string[] parts = wrapping.Split(new[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length > part ? parts[part].Trim() : string.Empty;
        }

        /// <summary>
        /// The codec category a smart template names for mediainfo's video format; empty (the
        /// template's "Other") for the rest.
        /// </summary>
        private static string VideoCodecCategory(string format, string version, string codecId)
        {
            if (format == "MPEG Video")
            {
                return "MPEG " + version;
            }

            if (codecId == "v210")
            {
                return "V210";
            }

            if (format.StartsWith("RealVideo"))
            {
                return "Real Video";
            }

            var categories = new Dictionary<string, string>
            {
                { "VC-1", "VC-1" }, { "H.263", "H.263" }, { "JPEG", "Motion JPEG" }, { "M-JPEG", "Motion JPEG" }, { "ProRes", "ProRes" },
                { "CineForm", "Cineform" }, { "MPEG-4 Visual", "MPEG 4 Visual" }, { "YUV", "RAW" }, { "RGB", "RAW" }, { "WMV1", "WMV" },
                { "WMV2", "WMV" }, { "DV", "DV" }, { "AVC", "H.264/AVC" }, { "JPEG 2000", "JPEG2000" }, { "VP6", "VP-6/7" }, { "VP7", "VP-6/7" },
                { "VC-3", "Avid DNxHD" }, { "Dirac", "Dirac" }, { "DPX", "DPX" }, { "EXR", "EXR" }, { "RED", "RED" }, { "HEVC", "H.265/HEVC" }
            };
            return categories.ContainsKey(format) ? categories[format] : string.Empty;
        }

        /// <summary>
        /// The codec category a smart template names for mediainfo's audio format; empty (the
        /// template's "Other") for the rest.
        /// </summary>
        private static string AudioCodecCategory(string format, string profile)
        {
            if (format == "MPEG Audio")
            {
                return profile == "Layer 3" ? "MP3" : "MPEG Audio";
            }

            if (format.StartsWith("RealAudio") || format == "Cooker")
            {
                return "Real Audio";
            }

            var categories = new Dictionary<string, string>
            {
                { "PCM", "PCM Audio" }, { "Dolby E", "Dolby E" }, { "ADPCM", "ADPCM" }, { "AAC", "AAC" }, { "AC-3", "Dolby AC-3" },
                { "Vorbis", "Vorbis" }, { "WMA", "WMA" }, { "FLAC", "FLAC" }, { "MLP", "Dolby TrueHD/MLP" }, { "MLP FBA", "Dolby TrueHD/MLP" },
                { "TrueHD", "Dolby TrueHD/MLP" }, { "E-AC-3", "Dolby E-AC3" }
            };
            return categories.ContainsKey(format) ? categories[format] : string.Empty;
        }
    }

    /// <summary>
    /// The file itself: from the file system for a local file, from mediainfo for a URL.
    /// </summary>
    public class FileDetailedInfo
    {
        internal FileDetailedInfo(string filePath, MediaInfoCli mediaInfo)
        {
            if (File.Exists(filePath))
            {
                FileInfo info = new FileInfo(filePath);
                CreationDate = info.CreationTime;
                ModifiedDate = info.LastWriteTime;
                Size = (UInt64)info.Length;
            }
            else
            {
                filePath = Uri.UnescapeDataString(new Uri(filePath).AbsolutePath);
                CreationDate = mediaInfo.Date(mediaInfo.General, "File_Created_Date");
                ModifiedDate = mediaInfo.Date(mediaInfo.General, "File_Modified_Date");
                UInt64 size;
                Size = UInt64.TryParse(mediaInfo.Text(mediaInfo.General, "FileSize"), out size) ? size : UInt64.MaxValue;
            }

            BaseName = Path.GetFileNameWithoutExtension(filePath);
            Extension = Path.GetExtension(filePath).TrimStart('.');
        }

        /// <summary>
        /// The name without folder and extension.
        /// </summary>
        public string BaseName { get; private set; }

        /// <summary>
        /// The extension without its dot.
        /// </summary>
        public string Extension { get; private set; }

        public DateTime CreationDate { get; private set; }

        public DateTime ModifiedDate { get; private set; }

        /// <summary>
        /// Size in bytes.
        /// </summary>
        public UInt64 Size { get; private set; }
    }

    /// <summary>
    /// The container (mediainfo's General track); durations in milliseconds.
    /// </summary>
    public class ContainerDetailedInfo
    {
        public string Format { get; internal set; }
        public string Format_Profile { get; internal set; }
        public string Commercial_Profile { get; internal set; }
        public Single Duration { get; internal set; }
        public DateTime EncodedDate { get; internal set; }
        public UInt32 BitsPerSecond { get; internal set; }
        public string MXFCompanyName { get; internal set; }
        public string MXFProductName { get; internal set; }
        public string MXFVersion { get; internal set; }
    }

    /// <summary>
    /// One video track; duration in milliseconds, frame rate in frames per second.
    /// </summary>
    public class VideoStreamDetailedInfo
    {
        public string Format { get; internal set; }
        public string FormatCommercial { get; internal set; }
        public VideoProfileValues Profile { get; internal set; }
        public VideoLevelValues Level { get; internal set; }
        public UInt32 BitDepth { get; internal set; }
        public BitRateModeValues BitRateMode { get; internal set; }
        public UInt32 BitsPerSecond { get; internal set; }
        public float AspectRatio { get; internal set; }
        public UInt32 ActivePictureWidth { get; internal set; }
        public UInt32 ActivePictureHeight { get; internal set; }
        public string ChromaProfile { get; internal set; }
        public ColorSpaceValues ColorSpace { get; internal set; }
        public string CodecCategory { get; internal set; }
        public Single Duration { get; internal set; }
        public Single FrameRate { get; internal set; }
        public ScanTypeValues ScanType { get; internal set; }
        public ScanOrderValues ScanOrder { get; internal set; }
        public WrappingValues Wrapping { get; internal set; }
    }

    /// <summary>
    /// One audio track; duration in milliseconds.
    /// </summary>
    public class AudioStreamDetailedInfo
    {
        public string Format { get; internal set; }
        public UInt32 BitDepth { get; internal set; }
        public BitRateModeValues BitRateMode { get; internal set; }
        public UInt32 BitsPerSecond { get; internal set; }
        public UInt32 ChannelCount { get; internal set; }
        public UInt32 SampleRateHz { get; internal set; }
        public string CodecCategory { get; internal set; }
        public Single Duration { get; internal set; }
        public WrappingValues Wrapping { get; internal set; }
        public WrappingTypeValues WrappingType { get; internal set; }
    }

    /// <summary>
    /// One caption, subtitle or SCTE 35 track.
    /// </summary>
    public class AncillaryStreamDetailedInfo
    {
        public string Format { get; internal set; }
        public string MuxingMode { get; internal set; }
        public bool isSCTE35presents { get; internal set; }
    }

    public enum BitRateModeValues { __UnKnown__, CBR, VBR }

    public enum ColorSpaceValues { __UnKnown__, YUV, RGB, xvYCC }

    public enum ScanOrderValues { __UnKnown__, TFF, BFF }

    public enum ScanTypeValues { __UnKnown__, Interlaced, Progressive }

    public enum VideoLevelValues { __UnKnown__, High, High1440, Main, Low, L0, L1, L2, L3, L4, L1_0, L1_1, L1_2, L2_0, L2_1, L2_2, L3_0, L3_1, L3_2, L4_0, L4_1, L4_2, L5_0, L5_1 }

    public enum VideoProfileValues { __UnKnown__, _Baseline, _Main, _Extended, _High, _Simple, _Advanced, _SpatiallyScalable, _SNRScalable, _4_2_2, _Multi_view }

    public enum WrappingValues { __UnKnown__, Frame, Clip }

    public enum WrappingTypeValues { __UnKnown__, AES, BWF, D_10 }
}
