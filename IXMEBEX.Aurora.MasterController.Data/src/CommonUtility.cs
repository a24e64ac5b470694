using System;

namespace IXMEBEX.Aurora.MasterController.Data
{
    /// <summary>
    /// Value checks the business layer runs on database and API values, and the job status
    /// numbers (IXMEBEX.Aurora.Shared.CommonUtility.JobStatus) under the names the Ixtavik API
    /// code gives them.
    /// </summary>
    public static partial class CommonUtility
    {
        public const int RUNNING_STATUS = 1;
        public const int QUEUED_STATUS = 2;
        public const int COMPLETED_STATUS = 3;
        public const int POSTPROCESSINGSTARTED_STATUS = 4;
        public const int SUCCESS_STATUS = 5;
        public const int DELETED_STATUS = 6;
        public const int STOPPED_STATUS = 7;
        public const int ABORTED_STATUS = 8;

        /// <summary>
        /// True when the string holds more than white space (a database null read with
        /// ToString() is an empty string).
        /// </summary>
        public static bool checkStringValue(string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// True for a date that has been set (not DateTime.MinValue).
        /// </summary>
        public static bool checkDateValue(DateTime value)
        {
            return value != DateTime.MinValue;
        }

        /// <summary>
        /// True for an id or number that has been set (greater than 0).
        /// </summary>
        public static bool checkLongValue(long value)
        {
            return value > 0;
        }

        /// <summary>
        /// True when the value reads as a boolean.
        /// </summary>
        public static bool checkBooleanValue(object value)
        {
            bool result;
            return value != null && bool.TryParse(value.ToString(), out result);
        }
    }
}
