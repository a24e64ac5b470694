/*
 * Holds the fixed label text of a test certificate report and one analysis result to fill it. The
 * constants supply the title, header and row labels. The instance fields carry file metadata as
 * strings, a count for each violation type and a list of alert details. The class has no methods,
 * so callers set the fields directly.
 */
namespace PDFGenerator
{
    using System.Collections.Generic;
    public class PseData
    {
        public const string PseTitle = "PSE TEST CERTIFICATE";
        /// <summary>
        /// The compiler joins these literals into one constant. The splits fall mid-word, so any
        /// edit must keep the joined text intact.
        /// </summary>
        public const string PseTitleHeader = "Results of Analysis by Obratia Aurora using Harding FPA Flash and Pattern Analyser OEM" +
            " library for Compliance with Ofcom Guidance for Licensees on Flashing Images and Regul" +
            "ar Patterns in Television (OfcomCode December 2009). Analysis Results also comply with" +
            " ITU-R BT.1702.";
        public const string LabelFPAManufacturer = "FPA MANUFACTURER";
        public const string LabelAuroraVersion = "AURORA VERSION";
        public const string LabelFPAVersion = "FPA VERSION";
        public const string LabelHardingFPALibraryVersion = "HARDING FPA LIBRARY VERSION";
        public const string LabelProcessingHost = "PROCESSING HOST";
        public const string LabelDateOfAnalysis = "DATE OF ANALYSIS";
        public const string LabelFileName = "FILE NAME";
        public const string LabelDurationOfMaterialTested = "DURATION OF MATERIAL TESTED";
        public const string LabelVideoStandard = "VIDEO STANDARD";
        public const string LabelVideoScan = "VIDEO SCAN";
        public const string LabelFrameDimension = "FRAME DIMENSIONS";
        public const string LabelFrameRate = "FRAME RATE";
        public const string LabelMaterialStatus = "MATERIAL STATUS";
        public const string LabelSummaryOfResults = "Summary of Results";
        public const string LabelTypeOfViolation = "Type of Violation";
        public const string LabelNoOfViolations = "Number of Violations";
        public const string LabelLuminanceFlash = "Luminance Flash (Ofcom Para 3)";
        public const string LabelRedFlash = "Red Flash (Ofcom Para 3)";
        public const string LabelSpatialPattern = "Spatial Pattern (Ofcom Para 5)";
        public const string LabelExtendedFailure = "Extended Failure (Ofcom Para 2)";
        /// <summary>
        /// Starts with a space so it can follow a count directly; for example, 3 becomes "3
        /// incidents".
        /// </summary>
        public const string LabelIncidents = " incidents";
        public const string LabelAlertDetails = "Alert Details";
        public const string LabelLevel = "Level";
        public const string LabelStart = "Start";
        public const string LabelEnd = "End";
        public const string LabelDetail = "Detail";
        public const string LabelThumbnail = "Thumbnail";

        /// <summary>
        /// Fields are public and unvalidated. Strings stay null and counts stay zero until a caller
        /// sets them.
        /// </summary>
        public string FpaManufacturer;
        public string AuroraVersion;
        public string FpaVersion;
        public string HardingFpaLibraryVersion;
        public string ProcessingHost;
        public string DateOfAnalysis;
        public string FileName;
        public string DurationOfMaterialTested;
        public string VideoStandard;
        public string VideoScan;
        public string FrameDimension;
        public string FrameRate;
        public string JobStatus;
        public string MaterialStatus;
        public string StreamCode;
        /// <summary>
        /// Each count matches one of the four violation labels above: luminance flash, red flash,
        /// spatial pattern and extended failure.
        /// </summary>
        public int LuminanceFlashCount;
        public int RedFlashCount;
        public int SpatialPatternCount;
        public int ExtendedFailureCount;
        /// <summary>
        /// Created with the object, so callers can add alerts without a null check. An empty list
        /// means no alerts were recorded.
        /// </summary>
        public List<AlertDetail> Alerts = new List<AlertDetail>();
    }
}
