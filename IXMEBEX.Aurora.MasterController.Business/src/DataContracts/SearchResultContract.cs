using IXMEBEX.Aurora.Shared.Reports;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
	#region Namespace

	/// <summary>
	/// This namespace comprises of business logic layer.
	/// </summary>

	#endregion Namespace

	/// <summary>
	/// It stores search result information (List of Jobs contract)
	/// </summary>
    [Serializable, DataContract(Name = "SearchResultContract",
    Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
	public class SearchResultContract
	{
		#region Fields
		/// <summary>
		/// One page of job search results together with the total match count.
		/// </summary>
		private int pageNo;
		private int noOfRowsPerPage;
		/// <summary>
		/// Total matches across all pages. For 45 rows at 10 rows per page the client shows 5
		/// pages.
		/// </summary>
		private long availableNoOfRows;
        /// <summary>
        /// Null until set, so a result built without rows serializes a null list.
        /// </summary>
        private List<JobContract> jobSearchResults;
		#endregion
		#region properties

		/// <summary>
        /// Page No
		/// </summary>
		[DataMember(Name = "PageNo", IsRequired = true, Order = 0)]
        public int PageNo
        {
            set { this.pageNo = value; }
            get { return this.pageNo; }
        }

		/// <summary>
        /// No Of Rows Per Page
		/// </summary>
        [DataMember(Name = "NoOfRowsPerPage", IsRequired = true, Order = 1)]
        public int NoOfRowsPerPage
        {
            set { this.noOfRowsPerPage = value; }
            get { return this.noOfRowsPerPage;}
        }

		/// <summary>
        /// Available No Of Rows
		/// </summary>
        [DataMember(Name = "AvailableNoOfRows", IsRequired = true, Order = 2)]
        public long AvailableNoOfRows
        {
            set { this.availableNoOfRows = value; }
            get { return this.availableNoOfRows; }
        }

		/// <summary>
        /// Job Search Results
		/// </summary>
        [DataMember(Name = "JobSearchResults", IsRequired = true, Order = 3)]
        public List<JobContract> JobSearchResults
        {
            set { this.jobSearchResults = value; }
            get { return this.jobSearchResults;}
        }
		#endregion
	}
}
