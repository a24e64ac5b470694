/*
 * Serves two page methods that client script can call with a URL-encoded query string. The search
 * method decodes the query and gets display rows plus approved and total job counts from
 * ResultAnalyticsPresenter. It returns a two-item list holding a summary message and the rows. The
 * export method returns a two-item list holding a file name and the workbook bytes as base64.
 * Page_Load does nothing, and each call builds its own presenter, so no state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Dynamic;
using System.Xml.Serialization;

using IXMEBEX.Aurora.Web.Data.ReportProxy;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.Web.Business.Presenter;

using IXMEBEX.Aurora.Web.Business.Logic;



public partial class ReportAnalyticsAdvancedSearch : System.Web.UI.Page
{
    protected UserControl_Navigation Navigation1;


    /// <summary>
    /// Strongly typed access to the Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }


    /// <summary>
    /// Strongly typed access to the current global application object.
    /// </summary>
    protected Global ApplicationInstance
    {
        get
        {
            return (Global)Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      
    }

    [WebMethod]
    public static List<Object> GetResultAnalyticsSearchResults(string query)
    {
        query = System.Web.HttpUtility.UrlDecode(query);
        ResultAnalyticsPresenter jp = new ResultAnalyticsPresenter();

        int totalJobCount;
        int approvedJobCount;
        var jobInfoContractList = jp.GetResultAnalyticsSearchResultsForDisplay(query, out approvedJobCount, out totalJobCount);
        List<Object> returnList = new List<Object>();
        string jobsFoundMessage = null;
        // With approved 200 and total 350 the message reads "Listed 200 out of 350 jobs..."; with
        // both at 40 it reads "Jobs found 40"; with both at 0 the message stays null but still
        // takes its slot.
        if (totalJobCount > approvedJobCount)
        {
            jobsFoundMessage = "Listed " + approvedJobCount + " out of " + totalJobCount + " jobs. To get all the job details please use export feature.";
        }
        else if (approvedJobCount > 0)
        {
            jobsFoundMessage = "Jobs found " + approvedJobCount;
        }

        returnList.Add(jobsFoundMessage);
        returnList.Add(jobInfoContractList);

        return returnList;
    }



    /// <summary>
    /// Used to perform Excel export of search results
    /// </summary>
    /// <param name="query">query param for xml search</param>
    /// <returns>list of objects</returns>
    [WebMethod]
    public static List<Object> ExportSearchResults(string query)
    {

        query = System.Web.HttpUtility.UrlDecode(query);
        ResultAnalyticsPresenter jp = new ResultAnalyticsPresenter();
        string fileName = null;
        byte[] excelObjectByteArray = jp.ExportResultAnalyticsSearchResults(query, out fileName); 

        // The bytes become a base64 string so they can travel as text in the serialized result;
        // the list holds the file name first and the encoded content second.
        string base64String = System.Convert.ToBase64String(excelObjectByteArray, 0, excelObjectByteArray.Length);
      return new List<Object>() { fileName, base64String };


    }
}
