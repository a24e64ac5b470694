namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// is a container for misc info
    /// </summary>
   public class MiscStreamInfo
    {
        #region Info

       private string param;
       private string value;

        #endregion Info

        #region Properties

        /// <summary>
        /// sets or gets parameter
        /// </summary>
       public string Parameter
       {
           get { return param; }
           set { param = value; }
       }

        /// <summary>
        /// sets or gets value 
        /// </summary>
       public string Value
       {
           get { return value; }
           // The this qualifier is needed because the setter's implicit value parameter would
           // otherwise assign to itself.
           set { this.value = value; }
       }

        #endregion Properties

    }
}
