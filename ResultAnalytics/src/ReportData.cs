/*
 * Holds one search hit from the report index as a flat object whose property names double as the
 * index field names. Query fills it by reflection: each public property whose name is a key in a
 * result dictionary gets that value, converted with Convert.ChangeType to the property's type, and
 * a failed conversion is skipped silently so the property keeps its default. Hits sharing a
 * JobInfo_JobId are merged into one instance, so a later hit overwrites any property it also
 * carries. The name prefixes group fields into job, message, container, stream and ancillary data
 * sets.
 */
using IXMEBEX.Aurora.Shared.CommonUtility;

namespace ResultAnalytics
{
    /// <summary>
    /// Needs a public parameterless constructor, since the search code creates instances with new
    /// ReportData() before copying fields in. Renaming a property silently stops it being filled,
    /// because the copier looks up each property's exact name as the result key.
    /// </summary>
    public class ReportData
    {
        /// <summary>
        /// Integer properties such as this one take a stored string like "42" through
        /// Convert.ChangeType; text that is not a whole number throws, the copier swallows the
        /// exception, and the property stays 0.
        /// </summary>
        public int ID
        {
            get;

            set;
        }

        /// <summary>
        /// A hit without this key leaves it null; it plays no part in merging, which uses only
        /// JobInfo_JobId.
        /// </summary>
        public string MD5Hash
        {
            get;

            set;
        }

        /// <summary>
        /// Times are kept as the stored text; no date parsing happens on the way in, so whatever
        /// format the index holds passes through unchanged.
        /// </summary>
        public string JobInfo_Start
        {
            get;

            set;
        }

        public string JobInfo_End
        {
            get;

            set;
        }

        public int JobInfo_Runtime
        {
            get;

            set;
        }

        /// <summary>
        /// Key that merges hits into one record and that the display search sorts on. The sort is
        /// descending on this string rather than on a number, so IDs "9", "10" and "100" are listed
        /// as "9", "100", "10".
        /// </summary>
        public string JobInfo_JobId
        {
            get;

            set;
        }

        /// <summary>
        /// Numeric form kept beside the string ID; Query's display sort does not use it, so it
        /// matters only to code that reads it directly.
        /// </summary>
        public int JobInfo_JobIdNum
        {
            get;

            set;
        }

        public string JobInfo_TimeToComplete
        {
            get;

            set;
        }

        public string JobInfo_Status
        {
            get;

            set;
        }

        public string JobInfo_Filepath
        {
            get;

            set;
        }

        public string JobInfo_FilepathNote
        {
            get;

            set;
        }

        public string JobInfo_ProgramName
        {
            get;

            set;
        }

        /// <summary>
        /// Flags such as this and JobInfo_IsGpuUsed are ints, so a stored "1" or "0" converts, but
        /// a stored "True" or "False" fails in Convert.ChangeType and leaves 0.
        /// </summary>
        public int JobInfo_IsMultiCore
        {
            get;

            set;
        }

        public int JobInfo_IsGpuUsed
        {
            get;

            set;
        }

        public string JobInfo_MxfMethod
        {
            get;

            set;
        }

        public string JobInfo_ReportType
        {
            get;

            set;
        }

        public string JobInfo_TemplateName
        {
            get;

            set;
        }

        public int Errors_UniqueCount
        {
            get;

            set;
        }

        public int Errors_InstanceCount
        {
            get;

            set;
        }

        /// <summary>
        /// When several hits merge under one JobInfo_JobId, this and the other singular Error_,
        /// Warning_ and Info_ fields keep only the value from the last hit that contained them, so
        /// one merged record shows one entry per kind.
        /// </summary>
        public string Error_Id
        {
            get;

            set;
        }

        public int Error_Count
        {
            get;

            set;
        }

        public string Error_Name
        {
            get;

            set;
        }

        public int Warnings_UniqueCount
        {
            get;

            set;
        }

        public int Warnings_InstanceCount
        {
            get;

            set;
        }

        public string Warning_Id
        {
            get;

            set;
        }

        public int Warning_Count
        {
            get;

            set;
        }

        public string Warning_Name
        {
            get;

            set;
        }

        public int Infos_UniqueCount
        {
            get;

            set;
        }

        public int Infos_InstanceCount
        {
            get;

            set;
        }

        public string Info_Id
        {
            get;

            set;
        }

        public int Info_Count
        {
            get;

            set;
        }

        public string Info_Name
        {
            get;

            set;
        }

        /// <summary>
        /// An empty string value comes through here unchanged, while the same empty text sent to an
        /// int property fails to convert and leaves 0.
        /// </summary>
        public string Container_Name
        {
            get;

            set;
        }

        public int Container_StreamEssenceCount
        {
            get;

            set;
        }

        public string Container_StreamStorage
        {
            get;

            set;
        }

        public string Container_FileSize
        {
            get;

            set;
        }

        public string Container_TotalSizeString
        {
            get;

            set;
        }

        /// <summary>
        /// A stored size above int.MaxValue (2147483647), such as "3000000000", overflows in
        /// Convert.ChangeType; the exception is swallowed and this stays 0, while
        /// Container_TotalSizeString still receives its text if that key is present.
        /// </summary>
        public int Container_TotalSize
        {
            get;

            set;
        }

        public string Container_TotalBitrateString
        {
            get;

            set;
        }

        public string Container_TotalBitrate
        {
            get;

            set;
        }

        public string Container_EncodedApplication
        {
            get;

            set;
        }

        public string Container_RandomIndexPack
        {
            get;

            set;
        }

        public string Container_TimecodeEssence
        {
            get;

            set;
        }

        public string Container_TimecodeFrameCount
        {
            get;

            set;
        }

        public string Container_SubtitleEssence
        {
            get;

            set;
        }

        public string Container_OtherKLV
        {
            get;

            set;
        }

        public string Container_RunTime
        {
            get;

            set;
        }

        public int StreamInfo_StreamCode
        {
            get;

            set;
        }

        public int StreamInfo_MID
        {
            get;

            set;
        }

        public string StreamInfo_Co
        {
            get;

            set;
        }

        public string StreamInfo_StreamType
        {
            get;

            set;
        }

        public string StreamInfo_StreamMode
        {
            get;

            set;
        }

        public int StreamInfo_FrameCount
        {
            get;

            set;
        }

        public string StreamInfo_Length
        {
            get;

            set;
        }

        public string StreamInfo_InterlacedMode
        {
            get;

            set;
        }

        public string StreamInfo_ColorSpace
        {
            get;

            set;
        }

        public string StreamInfo_ColorProfile
        {
            get;

            set;
        }

        public string StreamInfo_ChromaDepth
        {
            get;

            set;
        }

        public string StreamInfo_GOPType
        {
            get;

            set;
        }

        public int StreamInfo_GOPMinLength
        {
            get;

            set;
        }

        public int StreamInfo_GOPMaxLength
        {
            get;

            set;
        }

        public string StreamInfo_Cadence
        {
            get;

            set;
        }

        public string StreamInfo_CC
        {
            get;

            set;
        }

        public string StreamInfo_Profile
        {
            get;

            set;
        }

        public string StreamInfo_Level
        {
            get;

            set;
        }

        public int StreamInfo_FWidth
        {
            get;

            set;
        }

        public int StreamInfo_FHeight
        {
            get;

            set;
        }

        public int StreamInfo_DWidth
        {
            get;

            set;
        }

        public int StreamInfo_DHeight
        {
            get;

            set;
        }

        /// <summary>
        /// Converted with the current culture, so a stored "29.97" reads as 29.97 only where the
        /// culture's decimal separator is a dot; StreamInfo_PixelAspectRatio follows the same rule.
        /// </summary>
        public float StreamInfo_FrameRate
        {
            get;

            set;
        }

        public string StreamInfo_BitRateString 
        {
            get;

            set;
        }

        public string StreamInfo_BitRate
        {
            get;

            set;
        }

        public string StreamInfo_AspectRatio
        {
            get;

            set;
        }

        public string StreamInfo_AspectRatioMeasured
        {
            get;

            set;
        }

        public int StreamInfo_AvgQuantization
        {
            get;

            set;
        }

        public int StreamInfo_MinQuantization
        {
            get;

            set;
        }

        public int StreamInfo_MaxQuantization
        {
            get;

            set;
        }

        public string StreamInfo_BufferSize
        {
            get;

            set;
        }

        public string StreamInfo_tvRating
        {
            get;

            set;
        }

        public string StreamInfo_MPEGPID
        {
            get;

            set;
        }

        public string StreamInfo_AFD
        {
            get;

            set;
        }

        public int StreamInfo_SampleCount
        {
            get;

            set;
        }

        public string StreamInfo_BitDepth
        {
            get;

            set;
        }

        public int StreamInfo_Channels
        {
            get;

            set;
        }

        public int StreamInfo_SampleRate
        {
            get;

            set;
        }

        public string StreamInfo_Dialnorm
        {
            get;

            set;
        }

        public string StreamInfo_Dynrng
        {
            get;

            set;
        }

        public string StreamInfo_Compr
        {
            get;

            set;
        }

        public string StreamInfo_Bsid
        {
            get;

            set;
        }

        public string StreamInfo_language
        {
            get;

            set;
        }

        public float StreamInfo_PixelAspectRatio
        {
            get;

            set;
        }

        public string StreamInfo_ScanOrder
        {
            get;

            set;
        }

        public string StreamInfo_RunTime
        {
            get;

            set;
        }

        public string StreamInfo_TimeCodeEssence
        {
            get;

            set;
        }

        public string StreamInfo_TimecodeFrameCount
        {
            get;

            set;
        }

        public string StreamInfo_audio_peak_level
        {
            get;

            set;
        }

        public string StreamInfo_audio_average_level
        {
            get;

            set;
        }

        public string StreamInfo_audio_true_peak
        {
            get;

            set;
        }

        public string StreamInfo_audio_dyn_range
        {
            get;

            set;
        }

        public string StreamInfo_audio_dyn_range_lra
        {
            get;

            set;
        }

        public string StreamInfo_colorGamutPrimary
        {
            get;

            set;
        }

        public string StreamInfo_colorGamutTransferCharacter
        {
            get;

            set;
        }

        public string StreamInfo_MetaOrMeasured
        {
            get;

            set;
        }

        /// <summary>
        /// Like the StreamInfo_ fields, these hold a single entry per record, so merged hits leave
        /// the values from the last hit that carried each key.
        /// </summary>
        public int AncillaryDataInfo_StreamCode
        {
            get;

            set;
        }

        public string AncillaryDataInfo_Id
        {
            get;

            set;
        }

        public string AncillaryDataInfo_Type
        {
            get;

            set;
        }

        public string AncillaryDataInfo_EmptyContainer
        {
            get;

            set;
        }

        public string AncillaryDataInfo_ContainerType
        {
            get;

            set;
        }

        public string AncillaryDataInfo_CaptionType
        {
            get;

            set;
        }

        public string AncillaryDataInfo_CaptionProfile
        {
            get;

            set;
        }

        public string AncillaryDataInfo_LanguageID
        {
            get;

            set;
        }

        public string AncillaryDataInfo_MXFDarkMetadata
        {
            get;

            set;
        }

        public string AncillaryDataInfo_SCTE35
        {
            get;

            set;
        }

        public string AncillaryDataInfo_EPGData
        {
            get;

            set;
        }

        /// <summary>
        /// Filled only when the result has a ReportXML key; otherwise it stays null, as does every
        /// string property missing from the hit.
        /// </summary>
        public string ReportXML
        {
            get;
            set;
        }
    }
}
