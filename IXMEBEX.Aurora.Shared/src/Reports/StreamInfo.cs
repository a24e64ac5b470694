using System.Collections.Generic;

namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// is a container for stream info 
    /// </summary>
   public class StreamInfo
    {
       #region Info

       /// <summary>
       /// The public name for this field is StramName. That spelling is part of the API, so
       /// renaming it breaks code that uses the property.
       /// </summary>
       private string name;
       private string codec;
       private string runTime;
       private string interlacedMode;
       /// <summary>
       /// Counts are strings, so for example "12" sorts before "3" unless the values are parsed
       /// first.
       /// </summary>
       private string errorCount;
       private string warningCount;
       private string informationCount;
       private string passedCount;
       /// <summary>
       /// Neither dictionary is created here. AnalysisInfo and MiscInfo stay null until assigned,
       /// so check them before adding entries.
       /// </summary>
       private Dictionary<string, List<AnalysisResultInfo>> analysisInfo;
       private Dictionary<string, List<MiscStreamInfo>> miscInfo;

       #endregion Info

       #region Properties

       /// <summary>
        /// sets or gets stream type
        /// </summary>
       public string StramName 
       {
           get { return name; }
           set { name = value; }
       }

        /// <summary>
        /// sets or gets codec
        /// </summary>
       public string Codec
       {
           get { return codec; }
           set { codec = value; }
       }

        /// <summary>
        /// sets or gets run time
        /// </summary>
       public string RunTime
       {
           get { return runTime; }
           set { runTime = value; }
       }

        /// <summary>
        /// sets or gets interlaced mode
        /// </summary>
       public string InterlacedMode
       {
           get { return interlacedMode; }
           set { interlacedMode = value; }
       }

        /// <summary>
        /// sets or gets no.of errors in stream
        /// </summary>
       public string ErrorCount
       {
           get { return errorCount; }
           set { errorCount = value; }
       }

        /// <summary>
        ///  sets or gets no.of warnings in stream
        /// </summary>
       public string WarningCount
       {
           get { return warningCount; }
           set { warningCount = value; }
       }

        /// <summary>
        ///  sets or gets no.of informations in stream
        /// </summary>
       public string InformationCount
       {
           get { return informationCount; }
           set { informationCount = value; }
       }

        /// <summary>
        ///  sets or gets no.of passed count
        /// </summary>
       public string PassedCount
       {
           get { return passedCount; }
           set { passedCount = value; }
       }

        /// <summary>
        /// sets or gets analysis info
        /// </summary>
       public Dictionary<string, List<AnalysisResultInfo>> AnalysisInfo
       {
           get { return analysisInfo; }
           set { analysisInfo = value; }
       }

        /// <summary>
        /// sets or gets misc info
        /// </summary>
       public Dictionary<string, List<MiscStreamInfo>> MiscInfo
       {
           get { return miscInfo; }
           set { miscInfo = value; }
       }
       #endregion Properties
    }
}
