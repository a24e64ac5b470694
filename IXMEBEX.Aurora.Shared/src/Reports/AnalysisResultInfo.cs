namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// holds the analysis result info
    /// </summary>
 public  class AnalysisResultInfo
    {
        #region Info

     /// <summary>
     /// This is a plain holder with no defaults, so every field stays null until set.
     /// </summary>
     private string itemId;
     private string ruleType;
     private string testResult;
     private string location;
     private string imagePath;

        #endregion Info

        #region Properties

        /// <summary>
        /// sets or gets item id
        /// </summary>
     public string ItemId
     {
         get { return itemId; }
         set { itemId = value; }
     }

        /// <summary>
        /// sets or gets error description
        /// </summary>
     public string RuleType
     {
         get { return ruleType; }
         set { ruleType = value; }
     }

        /// <summary>
        /// sets or gets test result
        /// </summary>
     public string TestResult
     {
         get { return testResult; }
         set { testResult = value; }
     }

        /// <summary>
        /// sets or gets location
        /// </summary>
     public string Location
     {
         // Every value is kept as a string, including Location, and nothing is parsed or checked
         // here.
         get { return location; }
         set { location = value; }
     }

        /// <summary>
        /// sets or gets image path
        /// </summary>
     public string ImagePath
     {
         get { return imagePath; }
         set { imagePath = value; }
     }

        #endregion Properties

    }
}
