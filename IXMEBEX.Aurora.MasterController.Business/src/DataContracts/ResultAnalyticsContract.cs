/*
 * Reports indexing progress for a job: how many items have been parsed out of a total, the last
 * file scanned and when, and an index status. PercentageComplete is worked out from the two counts
 * on every read. Every member is required when deserialized.
 */
using System;
using System.Runtime.Serialization;
using IXMEBEX.Aurora.Shared.CommonUtility;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Result Analytics Contract.
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class ResultAnalyticsContract
    {
        /// <summary>
        /// Private auto-properties act as backing stores for the public members. They are private
        /// and carry no DataMember attribute, so they are not serialized themselves.
        /// </summary>
        int parseCount {get; set;}
        int totalCount {get; set;}
        decimal percentageComplete;
        string lastScannedFile {get; set;}
        DateTime lastScannedDateTime {get; set;}
        JobStatus indexStatus;

        /// <summary>
        /// Parse Count.
        /// </summary>
        [DataMember(Name = "ParseCount", IsRequired = true, Order = 0)]
        public int ParseCount
        {
            get { return parseCount; }
            set { parseCount = value; }
        }

        /// <summary>
        /// Total Count.
        /// </summary>
        [DataMember(Name = "TotalCount", IsRequired = true, Order = 1)]
        public int TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }

        /// <summary>
        /// Last Scanned File.
        /// </summary>
        [DataMember(Name = "LastScannedFile", IsRequired = true, Order = 2)]
        public string LastScannedFile
        {
            get { return lastScannedFile; }
            set { lastScannedFile = value; }
        }

        /// <summary>
        /// Last Scanned Date Time.
        /// </summary>
        [DataMember(Name = "LastScannedDateTime", IsRequired = true, Order = 3)]
        public DateTime LastScannedDateTime
        {
            get { return lastScannedDateTime; }
            set { lastScannedDateTime = value; }
        }

        /// <summary>
        /// Percent Complete.
        /// </summary>
        [DataMember(Name = "PercentageComplete", IsRequired = true, Order = 4)]
        public decimal PercentageComplete
        {
            get
            {
                // A total of zero or less returns 0, which avoids dividing by zero. Otherwise
                // parsed over total is multiplied by 100 and rounded to a whole number with
                // Math.Round's default round-half-to-even: 3 of 8 gives 37.5, then 38; 1 of 8
                // gives 12.5, then 12. A parse count above the total gives more than 100.
                decimal percentageCompleteLocal = 0;
                if(totalCount > 0)
                {
                    decimal percentage = Convert.ToDecimal(parseCount) / Convert.ToDecimal(totalCount);
                    percentageCompleteLocal = Math.Round(percentage * 100, 0);
                    // The field keeps only the last computed value. The getter's result depends
                    // only on the two counts, so a value given to the setter is not what a later
                    // read returns.
                    percentageComplete = percentageCompleteLocal;
                }
                return percentageCompleteLocal;
            }
            set { percentageComplete = value; }
        }

        /// <summary>
        /// Index Status.
        /// </summary>
        [DataMember(Name = "IndexStatus", IsRequired = true, Order = 5)]
        public JobStatus IndexStatus
        {
            get { return indexStatus; }
            set { indexStatus = value; }
        }
    }
}
