using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    #region Namespace

    /// <summary>
    /// This namespace comprises of business logic layer.
    /// </summary>

    #endregion Namespace

    /// <summary>
    /// It is used as Search Jobs Criteria
    /// </summary>
    [Serializable, DataContract(Name = "SearchFilterContract",
    Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class SearchFilterContract
    {
        /// <summary>
        /// Criteria and paging for a job search.
        /// </summary>
        private string fileName;
        private string templateName;
        /// <summary>
        /// Passed through as text and not checked here against any column list.
        /// </summary>
        private string orderBy;
        /// <summary>
        /// Zero until set. How page numbers are based is left to the search code.
        /// </summary>
        private int pageNo;
        /// <summary>
        /// Zero until set, so a filter left at defaults asks for a page size of zero.
        /// </summary>
        private int noOfRowsPerPage;

        /// <summary>
        /// File Name
        /// </summary>        
        [DataMember(Name = "FileName", IsRequired = true, Order = 0)]
        public string FileName
        {
            set { fileName  = value;}
            get { return fileName; }
        }

        /// <summary>
        /// Template Name
        /// </summary>
        [DataMember(Name = "TemplateName", IsRequired = true, Order = 1)]
        public string TemplateName
        {
            set { templateName = value; }
            get { return templateName; }
        }

        /// <summary>
        /// Order By
        /// </summary>
        [DataMember(Name = "OrderBy", IsRequired = true, Order = 2)]
        public string OrderBy
        {
            set { orderBy = value; }
            get { return orderBy; }
        }

        /// <summary>
        /// Page No
        /// </summary>
        [DataMember(Name = "PageNo", IsRequired = true, Order = 3)]
        public int PageNo
        {
            set { pageNo = value; }
            get { return pageNo; }
        }

        /// <summary>
        /// No Of Rows Per Page
        /// </summary>
        [DataMember(Name = "NoOfRowsPerPage", IsRequired = true, Order = 4)]
        public int NoOfRowsPerPage
        {
            set { noOfRowsPerPage = value; }
            get { return noOfRowsPerPage; }
        }
    }
}
