/*
 * Event data derived from EventArgs for use with standard .NET events, carrying a parse count
 * against a total, the last file scanned and when, and a JobStatus value from the shared utility
 * library.
 */
using System;

using IXMEBEX.Aurora.Shared.CommonUtility;

namespace ResultAnalytics
{
    /// <summary>
    /// Custom event arguements for report parser.
    /// </summary>
    public class ReportParsedEventArgs : EventArgs
    {

        public int ParseCount
        {
            get;
            set;
        }

        public int TotalCount
        {
            get;
            set;
        }

        public string LastScannedFile
        {
            get;
            set;
        }

        public DateTime LastScannedDateTime
        {
            get;
            set;
        }

        public IXMEBEX.Aurora.Shared.CommonUtility.JobStatus Status
        {
            get;
            set;
        }
    }
}
