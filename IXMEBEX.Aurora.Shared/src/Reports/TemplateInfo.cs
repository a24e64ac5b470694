namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// container for holding template info
    /// </summary>
   public class TemplateInfo
    {
        #region Info

       /// <summary>
       /// All four values start null. Value1 and Value2 are kept as text, and any comparison of
       /// them is left to whoever reads this object.
       /// </summary>
       private string name;
       private string value1;
       private string value2;
       private string checkType;

        #endregion Info

        #region Properties

        /// <summary>
        /// sets or gets  item name
        /// </summary>
       public string ItemName
       {
           // ItemName reads and writes the field called name.
           get { return name; }
           set { name = value; }
       }

        /// <summary>
        /// sets or gets value 1
        /// </summary>
       public string Value1
       {
           get { return value1; }
           set { value1 = value; }
       }

        /// <summary>
        /// sets or gets value 2
        /// </summary>
       public string Value2
       {
           get { return value2; }
           set { value2 = value; }
       }

        /// <summary>
        /// sets or gets check type
        /// </summary>
       public string CheckType
       {
           get { return checkType; }
           set { checkType = value; }
       }

        #endregion Properties

    }
}
