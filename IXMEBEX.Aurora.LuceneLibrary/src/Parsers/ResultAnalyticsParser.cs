/*
 * Turns query text into Lucene queries for a fixed set of result fields, fixing field-name casing
 * and building numeric or term range queries in place of the analyzed defaults. A static list of
 * canonical field names is filled once, on first construction, and shared by every parser. Each
 * overridden hook classifies the field with IsStringField, then IsIntegerField, by lowercase
 * comparison. String fields go to the base parser under their canonical name, integer fields
 * become Int32 NumericRangeQuery objects, and JobInfo_Start and JobInfo_End become TermRangeQuery
 * objects. Any other field reaches the base parser exactly as typed.
 */
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Analysis;
using Lucene.Net.Util;
using System.Collections.Generic;

namespace IXMEBEX.Aurora.LuceneLibrary.Parsers
{
    /// <summary>
    /// The base classic parser does the tokenizing and grammar and calls the overridden Get*Query
    /// hooks below as it meets each clause, so only field naming and query type are changed here.
    /// </summary>
    public class ResultAnalyticsParser : QueryParser
    {
        /// <summary>
        /// Holds the canonical casing of every known field and is the only source
        /// GetProperCasedFieldName consults; being static, it is filled once per process and then
        /// shared by every parser instance.
        /// </summary>
        private static List<string> liCols = new List<string>();

        /// <summary>
        /// matchVersion, the default field f and the analyzer a go straight to the base parser; the
        /// analyzer is still used for string fields and unknown fields, but not for the range
        /// queries built here.
        /// </summary>
        public ResultAnalyticsParser(LuceneVersion matchVersion, string f, Analyzer a)
            : base(matchVersion, f, a)
        {
            // The static helpers read liCols, and an override can only run on a constructed
            // parser, so by the time a field name is looked up the list has been filled.
            PopulateListCols();
        }

        static void PopulateListCols()
        {
            // A non-empty list means an earlier parser already filled it; without this return each
            // new instance would append another copy of every name.
            if (liCols.Count > 0)
            {
                return;
            }

            // ID is listed but matches neither IsStringField nor IsIntegerField, so a query on it
            // reaches the base parser with the name as the user typed it and no casing fix.
            liCols.Add("ID");
            liCols.Add("JobInfo_Start");
            liCols.Add("JobInfo_End");
            liCols.Add("JobInfo_JobId");
            liCols.Add("JobInfo_JobIdNum");
            liCols.Add("JobInfo_TimeToComplete");
            liCols.Add("JobInfo_Runtime");
            liCols.Add("JobInfo_Status");
            liCols.Add("JobInfo_Filepath");
            liCols.Add("JobInfo_FilepathNote");
            liCols.Add("JobInfo_ProgramName");
            liCols.Add("JobInfo_IsMultiCore");
            liCols.Add("JobInfo_IsGpuUsed");
            liCols.Add("JobInfo_MxfMethod");
            liCols.Add("JobInfo_ReportType");
            liCols.Add("JobInfo_TemplateName");
            liCols.Add("Errors_UniqueCount");
            liCols.Add("Errors_InstanceCount");
            liCols.Add("Error_Id");
            liCols.Add("Error_Count");
            liCols.Add("Error_Name");
            liCols.Add("Warnings_UniqueCount");
            liCols.Add("Warnings_InstanceCount");
            liCols.Add("Warning_Id");
            liCols.Add("Warning_Count");
            liCols.Add("Warning_Name");
            liCols.Add("Infos_UniqueCount");
            liCols.Add("Infos_InstanceCount");
            liCols.Add("Info_Id");
            liCols.Add("Info_Count");
            liCols.Add("Info_Name");
            liCols.Add("Container_Name");
            liCols.Add("Container_StreamEssenceCount");
            liCols.Add("Container_StreamStorage");
            liCols.Add("Container_FileSize");
            liCols.Add("Container_TotalSizeString");
            liCols.Add("Container_TotalSize");
            liCols.Add("Container_TotalBitrateString");
            liCols.Add("Container_TotalBitrate");
            liCols.Add("Container_EncodedApplication");
            liCols.Add("Container_RandomIndexPack");
            liCols.Add("Container_TimecodeEssence");
            liCols.Add("Container_TimecodeFrameCount");
            liCols.Add("Container_SubtitleEssence");
            liCols.Add("Container_OtherKLV");
            liCols.Add("Container_RunTime");
            liCols.Add("StreamInfo_StreamCode");
            liCols.Add("StreamInfo_MID");
            liCols.Add("StreamInfo_Co");
            liCols.Add("StreamInfo_StreamType");
            liCols.Add("StreamInfo_StreamMode");
            liCols.Add("StreamInfo_FrameCount");
            liCols.Add("StreamInfo_Length");
            liCols.Add("StreamInfo_InterlacedMode");
            liCols.Add("StreamInfo_ColorSpace");
            liCols.Add("StreamInfo_ColorProfile");
            liCols.Add("StreamInfo_ChromaDepth");
            liCols.Add("StreamInfo_GOPType");
            liCols.Add("StreamInfo_GOPMinLength");
            liCols.Add("StreamInfo_GOPMaxLength");
            liCols.Add("StreamInfo_Cadence");
            liCols.Add("StreamInfo_CC");
            liCols.Add("StreamInfo_Profile");
            liCols.Add("StreamInfo_Level");
            liCols.Add("StreamInfo_FWidth");
            liCols.Add("StreamInfo_FHeight");
            liCols.Add("StreamInfo_DWidth");
            liCols.Add("StreamInfo_DHeight");
            liCols.Add("StreamInfo_FrameRate");
            liCols.Add("StreamInfo_BitRateString");
            liCols.Add("StreamInfo_BitRate");
            liCols.Add("StreamInfo_AspectRatio");
            liCols.Add("StreamInfo_AspectRatioMeasured");
            liCols.Add("StreamInfo_AvgQuantization");
            liCols.Add("StreamInfo_MinQuantization");
            liCols.Add("StreamInfo_MaxQuantization");
            liCols.Add("StreamInfo_BufferSize");
            liCols.Add("StreamInfo_tvRating");
            liCols.Add("StreamInfo_MPEGPID");
            liCols.Add("StreamInfo_AFD");
            liCols.Add("StreamInfo_SampleCount");
            liCols.Add("StreamInfo_BitDepth");
            liCols.Add("StreamInfo_Channels");
            liCols.Add("StreamInfo_SampleRate");
            liCols.Add("StreamInfo_Dialnorm");
            liCols.Add("StreamInfo_Dynrng");
            liCols.Add("StreamInfo_Compr");
            liCols.Add("StreamInfo_Bsid");
            liCols.Add("StreamInfo_language");
            liCols.Add("StreamInfo_PixelAspectRatio");
            liCols.Add("StreamInfo_ScanOrder");
            liCols.Add("StreamInfo_RunTime");
            liCols.Add("StreamInfo_TimeCodeEssence");
            liCols.Add("StreamInfo_TimecodeFrameCount");
            liCols.Add("StreamInfo_audio_peak_level");
            liCols.Add("StreamInfo_audio_average_level");
            liCols.Add("StreamInfo_audio_true_peak");
            liCols.Add("StreamInfo_audio_dyn_range");
            liCols.Add("StreamInfo_audio_dyn_range_lra");
            liCols.Add("StreamInfo_colorGamutPrimary");
            liCols.Add("StreamInfo_colorGamutTransferCharacter");
            liCols.Add("StreamInfo_MetaOrMeasured");
            liCols.Add("AncillaryDataInfo_StreamCode");
            liCols.Add("AncillaryDataInfo_Id");
            liCols.Add("AncillaryDataInfo_Type");
            liCols.Add("AncillaryDataInfo_EmptyContainer");
            liCols.Add("AncillaryDataInfo_ContainerType");
            liCols.Add("AncillaryDataInfo_CaptionType");
            liCols.Add("AncillaryDataInfo_CaptionProfile");
            liCols.Add("AncillaryDataInfo_LanguageID");
            liCols.Add("AncillaryDataInfo_MXFDarkMetadata");
            liCols.Add("AncillaryDataInfo_SCTE35");
            liCols.Add("AncillaryDataInfo_EPGData");
            // ReportXML is the last entry; it is a string field, so its queries are analyzed by
            // the base parser under this exact name.
            liCols.Add("ReportXML");

        }

        /// <summary>
        /// Finds the list entry equal to fieldName after lowercasing and trimming both sides and
        /// returns that entry, e.g. " jobinfo_STATUS" gives "JobInfo_Status"; with no match the
        /// input comes back unchanged, untrimmed.
        /// </summary>
        static string GetProperCasedFieldName(string fieldName)
        {
            string properField = fieldName;
            // The FindAll count check is what keeps an unknown name: List.Find returns null for a
            // missing string, so calling it unguarded would replace an unknown field with null.
            if (liCols.FindAll(p => p.ToLower().Trim().Equals(fieldName.ToLower().Trim())).Count > 0)
            {
                properField = liCols.Find(p => p.ToLower().Trim().Equals(fieldName.ToLower().Trim()));
            }                   
            return properField;
        }

        /// <summary>
        /// Names fields whose query values are read as Int32; the match is on the lowercased name
        /// with no trimming, unlike GetProperCasedFieldName, so a padded name is not treated as an
        /// integer field.
        /// </summary>
        static bool IsIntegerField(string field)
        {
            bool retBool = false;

            // NumericRangeQuery only matches terms written with Lucene's numeric encoding, so a
            // name belongs here only if its field is indexed as an Int32; a name in both this list
            // and IsStringField would be handled as a string, because the overrides test strings
            // first.
            if (field.ToLower().Equals("jobinfo_jobidnum") ||
                field.ToLower().Equals("jobinfo_ismulticore") ||
                field.ToLower().Equals("jobinfo_isgpuused") ||   
                field.ToLower().Equals("jobinfo_runtime") ||
                field.ToLower().Equals("errors_uniquecount") ||
                field.ToLower().Equals("errors_instancecount") ||
                field.ToLower().Equals("error_count") ||
                field.ToLower().Equals("warnings_uniquecount") ||
                field.ToLower().Equals("warnings_instancecount") ||
                field.ToLower().Equals("warning_count") ||
                field.ToLower().Equals("infos_uniquecount") ||
                field.ToLower().Equals("infos_instancecount") ||
                field.ToLower().Equals("info_count") ||
                field.ToLower().Equals("container_streamessencecount") ||
                field.ToLower().Equals("container_totalsize") ||
                field.ToLower().Equals("streaminfo_streamcode") ||
                field.ToLower().Equals("streaminfo_mid") ||
                field.ToLower().Equals("streaminfo_framecount") ||
                field.ToLower().Equals("streaminfo_gopminlength") ||
                field.ToLower().Equals("streaminfo_gopmaxlength") ||
                field.ToLower().Equals("streaminfo_fwidth") ||
                field.ToLower().Equals("streaminfo_fheight") ||
                field.ToLower().Equals("streaminfo_dwidth") ||
                field.ToLower().Equals("streaminfo_dheight") ||      
                field.ToLower().Equals("streaminfo_avgquantization") ||
                field.ToLower().Equals("streaminfo_minquantization") ||
                field.ToLower().Equals("streaminfo_maxquantization") ||
                field.ToLower().Equals("streaminfo_samplecount") ||
                field.ToLower().Equals("streaminfo_channels") ||
                field.ToLower().Equals("streaminfo_samplerate") ||
                field.ToLower().Equals("ancillarydatainfo_streamcode"))
            {
                retBool = true;
            }

            return retBool;
        }

        /// <summary>
        /// Names fields that keep the base parser's normal analyzed handling and only have their
        /// name recased; JobInfo_Start, JobInfo_End and ID are in neither this list nor the integer
        /// list.
        /// </summary>
        static bool IsStringField(string field)
        {
            bool retBool = false;
            if (field.ToLower().Equals("jobinfo_jobid") ||
                field.ToLower().Equals("jobinfo_timetocomplete") ||
                field.ToLower().Equals("jobinfo_status") ||
                field.ToLower().Equals("jobinfo_filepath") ||
                field.ToLower().Equals("jobinfo_filepathnote") ||
                field.ToLower().Equals("jobinfo_programname") ||
                field.ToLower().Equals("jobinfo_mxfmethod") ||
                field.ToLower().Equals("jobinfo_reporttype") ||
                field.ToLower().Equals("jobinfo_templatename") ||
                field.ToLower().Equals("error_id") ||
                field.ToLower().Equals("error_name") ||
                field.ToLower().Equals("warning_id") ||
                field.ToLower().Equals("warning_name") ||
                field.ToLower().Equals("info_id") ||
                field.ToLower().Equals("info_name") ||
                field.ToLower().Equals("container_name") ||
                field.ToLower().Equals("container_streamstorage") ||
                field.ToLower().Equals("container_filesize") ||
                field.ToLower().Equals("container_totalsizestring") ||
                field.ToLower().Equals("container_totalbitratestring") ||
                field.ToLower().Equals("container_totalbitrate") ||
                field.ToLower().Equals("container_encodedapplication") ||
                field.ToLower().Equals("container_randomindexpack") ||
                field.ToLower().Equals("container_timecodeessence") ||
                field.ToLower().Equals("container_timecodeframecount") ||
                field.ToLower().Equals("container_subtitleessence") ||
                field.ToLower().Equals("container_otherklv") ||
                field.ToLower().Equals("container_runtime") ||
                field.ToLower().Equals("streaminfo_co") ||
                field.ToLower().Equals("streaminfo_streamtype") ||
                field.ToLower().Equals("streaminfo_streammode") ||
                field.ToLower().Equals("streaminfo_length") ||
                field.ToLower().Equals("streaminfo_interlacedmode") ||
                field.ToLower().Equals("streaminfo_colorspace") ||
                field.ToLower().Equals("streaminfo_colorprofile") ||
                field.ToLower().Equals("streaminfo_chromadepth") ||
                field.ToLower().Equals("streaminfo_goptype") ||
                field.ToLower().Equals("streaminfo_cadence") ||
                field.ToLower().Equals("streaminfo_cc") ||
                field.ToLower().Equals("streaminfo_profile") ||
                field.ToLower().Equals("streaminfo_level") ||
                field.ToLower().Equals("streaminfo_framerate") ||
                field.ToLower().Equals("streaminfo_bitratestring") ||
                field.ToLower().Equals("streaminfo_bitrate") ||
                field.ToLower().Equals("streaminfo_aspectratio") ||
                field.ToLower().Equals("streaminfo_aspectratiomeasured") ||
                field.ToLower().Equals("streaminfo_pixelaspectratio") ||
                field.ToLower().Equals("streaminfo_buffersize") ||
                field.ToLower().Equals("streaminfo_tvrating") ||
                field.ToLower().Equals("streaminfo_mpegpid") ||
                field.ToLower().Equals("streaminfo_afd") ||
                field.ToLower().Equals("streaminfo_bitdepth") ||
                field.ToLower().Equals("streaminfo_dialnorm") ||
                field.ToLower().Equals("streaminfo_dynrng") ||
                field.ToLower().Equals("streaminfo_compr") ||
                field.ToLower().Equals("streaminfo_bsid") ||
                field.ToLower().Equals("streaminfo_language") ||
                field.ToLower().Equals("streaminfo_scanorder") ||
                field.ToLower().Equals("streaminfo_runtime") ||
                field.ToLower().Equals("streaminfo_timecodeessence") ||
                field.ToLower().Equals("streaminfo_timecodeframecount") ||
                field.ToLower().Equals("streaminfo_audio_peak_level") ||
                field.ToLower().Equals("streaminfo_audio_average_level") ||
                field.ToLower().Equals("streaminfo_audio_true_peak") ||
                field.ToLower().Equals("streaminfo_audio_dyn_range") ||
                field.ToLower().Equals("streaminfo_audio_dyn_range_lra") ||
                field.ToLower().Equals("streaminfo_colorgamutprimary") ||
                field.ToLower().Equals("streaminfo_colorgamuttransfercharacter") ||
                field.ToLower().Equals("streaminfo_metaormeasured") ||
                field.ToLower().Equals("ancillarydatainfo_id") ||
                field.ToLower().Equals("ancillarydatainfo_type") ||
                field.ToLower().Equals("ancillarydatainfo_emptycontainer") ||
                field.ToLower().Equals("ancillarydatainfo_containertype") ||
                field.ToLower().Equals("ancillarydatainfo_captiontype") ||
                field.ToLower().Equals("ancillarydatainfo_captionprofile") ||
                field.ToLower().Equals("ancillarydatainfo_languageid") ||
                field.ToLower().Equals("ancillarydatainfo_mxfdarkmetadata") ||
                field.ToLower().Equals("ancillarydatainfo_scte35") ||
                field.ToLower().Equals("ancillarydatainfo_epgdata") ||
                field.ToLower().Equals("reportxml"))
            {
                retBool = true;
            }
            
            return retBool;
        }

        /// <summary>
        /// Called for terms like "comp*"; only string fields are renamed, so a prefix query on an
        /// integer or unknown field uses the name as typed and the base term-prefix logic.
        /// </summary>
        protected override Query GetPrefixQuery(string field, string termStr)
        {
            if (IsStringField(field))
            {
                // Lucene field names are case-sensitive, so "jobinfo_status:comp*" would match
                // nothing unless it is rewritten to a prefix query on JobInfo_Status.
                string pField = GetProperCasedFieldName(field);
                return (base.GetPrefixQuery(pField, termStr));
            }
            else
            {
                return (base.GetPrefixQuery(field, termStr));
            }
        }

        /// <summary>
        /// Handles terms with * or ? inside, with the same rule as GetPrefixQuery: string fields
        /// get the canonical name and everything else passes through unchanged.
        /// </summary>
        protected override Query GetWildcardQuery(string field, string termStr)
        {
            if (IsStringField(field))
            {
                string pField = GetProperCasedFieldName(field);
                return (base.GetWildcardQuery(pField, termStr));
            }
            else
            {
                return (base.GetWildcardQuery(field, termStr));
            }
        }

        /// <summary>
        /// Called for a single term or a quoted phrase; the branch order matters because a name is
        /// tested as a string field before it can be taken as an integer or date field.
        /// </summary>
        protected override Query GetFieldQuery(string field, string queryText, bool quoted)
        {
            if (IsStringField(field))
            {
                string pField = GetProperCasedFieldName(field);
                return (base.GetFieldQuery(pField, queryText, quoted));
            }
            else if (IsIntegerField(field))
            {
                string pField = GetProperCasedFieldName(field);
                // An exact integer match is written as a range whose two ends are the same value,
                // both inclusive: "error_count:5" becomes NewInt32Range("Error_Count", 5, 5, true,
                // true); text such as "abc" or a value beyond Int32 makes Convert.ToInt32 throw,
                // and the exception leaves the parser.
                Query q = NumericRangeQuery.NewInt32Range(pField,
                        System.Convert.ToInt32(queryText), System.Convert.ToInt32(queryText), true, true);
                return q;
            }
            else if (field.ToLower().Equals("jobinfo_start"))
            {
                // A range from queryText to itself, both ends inclusive, matches exactly that one
                // term and skips the analyzer, so the raw text, including its case and
                // punctuation, must equal the indexed term; the canonical name is written out
                // rather than looked up.
                TermRangeQuery rangeQuery = TermRangeQuery.NewStringRange("JobInfo_Start",
                        queryText, queryText, true, true);
                return rangeQuery;
            }
            else if (field.ToLower().Equals("jobinfo_end"))
            {
                // Same exact-term match as JobInfo_Start, against the JobInfo_End field.
                TermRangeQuery rangeQuery = TermRangeQuery.NewStringRange("JobInfo_End",
                        queryText, queryText, true, true);
                return rangeQuery;
            }
            else
            {
                // Unknown names, ID, and any field matching no branch above reach the base parser
                // unchanged and are analyzed as ordinary text.
                return base.GetFieldQuery(field, queryText, quoted);
            }
        }

        /// <summary>
        /// Called for [a TO b] and {a TO b}; each end has its own inclusive flag.
        /// </summary>
        protected override Query GetRangeQuery(string field,
              string part1, string part2, bool startInclusive, bool endInclusive)
        {
            // String fields keep the base parser's range handling, which compares terms as text,
            // under their canonical name.
            if (IsStringField(field))
            {
                string pField = GetProperCasedFieldName(field);
                return (base.GetRangeQuery(pField, part1, part2, startInclusive, endInclusive));
            }
            else if (IsIntegerField(field))
            {
                string pField = GetProperCasedFieldName(field);
                // Bounds are parsed as Int32 and each end keeps its own flag: "jobinfo_runtime:[10
                // TO 20]" gives NewInt32Range("JobInfo_Runtime", 10, 20, true, true), while "{10
                // TO 20}" excludes both 10 and 20; a bound that is not an integer makes
                // Convert.ToInt32 throw.
                Query q = NumericRangeQuery.NewInt32Range(pField,
                        System.Convert.ToInt32(part1), System.Convert.ToInt32(part2), startInclusive, endInclusive);
                return q;
            }
            else if (field.ToLower().Equals("jobinfo_start"))
            {
                // The range is in term order, not numeric or date order, so "9" sorts after "10";
                // results are correct only when the indexed start values sort as text in the order
                // wanted.
                TermRangeQuery rangeQuery = TermRangeQuery.NewStringRange("JobInfo_Start",
                        part1, part2, startInclusive, endInclusive);
                return rangeQuery;
            }
            else if (field.ToLower().Equals("jobinfo_end"))
            {
                // Same term-ordered range as JobInfo_Start, applied to the JobInfo_End field with
                // the caller's inclusive flags.
                TermRangeQuery rangeQuery = TermRangeQuery.NewStringRange("JobInfo_End",
                        part1, part2, startInclusive, endInclusive);
                return rangeQuery;
            }
            else
            {
                // Fields matching no branch get the base parser's default range query under the
                // name as typed.
                return base.GetRangeQuery(field, part1, part2, startInclusive, endInclusive);
            }
        }
    }
}
