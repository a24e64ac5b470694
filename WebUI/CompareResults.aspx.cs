/*
 * Lets a user pick a reference job and a downstream job and queue a comparison between them.
 * Page_Load seeds both candidate lists, or limits the downstream list to a DownstreamJobId query
 * value, and on every request fills the ID, file name and path fields from the current selections.
 * The static web methods, called from client script, rebuild a list by path, return filtered text
 * entries, record a chosen ID or swap the two sides. They and the page share selections and lists
 * through session state, so they see the same values only within one user session. The start
 * handlers send both IDs to CommonProcess and redirect once a result string comes back.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System.Web.Services;
using System.IO;
using IXMEBEX.Aurora.Web.Business.Logic;
using System.Linq;
using System.Web;



public partial class CompareResults : System.Web.UI.Page
{
    /// <summary>
    /// Refreshed from CommonService on every request, postbacks included.
    /// </summary>
    public bool ResultComparisonEnabled;

    protected UserControl_Navigation Navigation1;
    protected HtmlInputHidden jobstatus;
    protected HtmlInputText RefIdCombo;
    protected HtmlInputText RefFileName;
    protected Label RefFilePath;
    protected HtmlInputText DwnIdCombo;
    protected HtmlInputText DwnFileName;
    protected Label DwnFilePath;
    protected LinkButton Start;
    protected LinkButton StartAndNew;
    protected UpdatePanel CompJobUpd;


    protected void Page_Load(object sender, EventArgs e)
    {
        ResultComparisonEnabled = CommonService.Instance.GetResultComparisonEnabled();
        Navigation1.TimerEnable = false;
        if (!IsPostBack) //Initiate page load
        {
            RefFileName.Value = "";
            RefFilePath.Text = "";
            DwnFileName.Value = "";
            DwnFilePath.Text = "";

            // Both sides start out with the result of GetLatestJobs(30). A value of -1 means
            // nothing is selected, which the fill-in code below treats like any value not above
            // zero.
            refIds = objAddJobPresenter.GetLatestJobs(30);
            lastRef = -1;

            //Check for the passed downstream job id
            dwnIds = refIds;
            lastDwn = -1;
            // A DownstreamJobId query value preselects that job and narrows the downstream list to
            // it alone, mapped to its container path and name joined. Any failure, such as a
            // non-numeric value or a lookup that throws, falls back to the shared list with no
            // selection.
            if (Request["DownstreamJobId"] != null)
            {
                try
                {
                    lastDwn = int.Parse(Request["DownstreamJobId"]);
                    JobContract jobCont = objAddJobPresenter.GetJobInfo(lastDwn);
                    dwnIds = new Dictionary<int, string>();
                    dwnIds.Add(lastDwn, Path.Combine(jobCont.ContainerPath, jobCont.ContainerName));
                }
                catch
                {
                    dwnIds = refIds;
                    lastDwn = -1;
                }
            }
        }

        // Runs on postbacks too, so the fields follow the session selection, including changes
        // made by the web methods since the last render.
        if (lastRef > 0)
        {
            RefIdCombo.Value = lastRef.ToString();
            if (refIds.ContainsKey(lastRef) && !string.IsNullOrEmpty(refIds[lastRef]))
            {
                // A stored value with a directory part is split, e.g. C:\jobs\a.mxf gives file
                // name a.mxf and path C:\jobs. A value without one goes into the path label whole,
                // with an empty file name.
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(refIds[lastRef])))
                {
                    RefFileName.Value = Path.GetFileName(refIds[lastRef]);
                    RefFilePath.Text = Path.GetDirectoryName(refIds[lastRef]);
                }
                else
                {
                    RefFileName.Value = "";
                    RefFilePath.Text = refIds[lastRef];
                }
            }
            else
            {
                // The ID is not listed or has no path, so the job is looked up directly. If no job
                // is found, both fields are cleared.
                JobContract jobCont = objAddJobPresenter.GetJobInfo(lastRef);
                if (jobCont != null)
                {
                    RefFileName.Value = jobCont.ContainerName;
                    RefFilePath.Text = jobCont.ContainerPath;
                }
                else
                {
                    RefFileName.Value = "";
                    RefFilePath.Text = "";
                }
            }
        }
        else
        {
            RefIdCombo.Value = "";
            RefFilePath.Text = "";
        }

        // Same fill-in as for the reference side, driven by lastDwn and dwnIds.
        if (lastDwn > 0)
        {
            DwnIdCombo.Value = lastDwn.ToString();
            if (dwnIds.ContainsKey(lastDwn) && !string.IsNullOrEmpty(dwnIds[lastDwn]))
            {
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(dwnIds[lastDwn])))
                {
                    DwnFileName.Value = Path.GetFileName(dwnIds[lastDwn]);
                    DwnFilePath.Text = Path.GetDirectoryName(dwnIds[lastDwn]);
                }
                else
                {
                    DwnFileName.Value = "";
                    DwnFilePath.Text = dwnIds[lastDwn];
                }
            }
            else
            {
                JobContract jobCont = objAddJobPresenter.GetJobInfo(lastDwn);
                if (jobCont != null)
                {
                    DwnFileName.Value = jobCont.ContainerName;
                    DwnFilePath.Text = jobCont.ContainerPath;
                }
                else
                {
                    DwnFileName.Value = "";
                    DwnFilePath.Text = "";
                }
            }
        }
        else
        {
            DwnIdCombo.Value = "";
            DwnFilePath.Text = "";
        }
    }

    /// <summary>
    /// Used only by instance code. The static methods create their own presenter because they
    /// cannot reach this field.
    /// </summary>
    private AddJobPresenter objAddJobPresenter = new AddJobPresenter();

    /// <summary>
    /// These are kept in session state, so one selection and one pair of lists is held per user
    /// session, and every request of that session reads and writes the same values.
    /// </summary>
    static Dictionary<int, string> refIds
    {
        get { return SessionDict("CompareResults.refIds"); }
        set { HttpContext.Current.Session["CompareResults.refIds"] = value; }
    }
    static Dictionary<int, string> dwnIds
    {
        get { return SessionDict("CompareResults.dwnIds"); }
        set { HttpContext.Current.Session["CompareResults.dwnIds"] = value; }
    }
    static int lastRef
    {
        get { return SessionInt("CompareResults.lastRef"); }
        set { HttpContext.Current.Session["CompareResults.lastRef"] = value; }
    }
    static int lastDwn
    {
        get { return SessionInt("CompareResults.lastDwn"); }
        set { HttpContext.Current.Session["CompareResults.lastDwn"] = value; }
    }

    /// <summary>
    /// Returns the dictionary held in session under key. If none is there, it first stores a new
    /// empty one, so entries that callers add to the result stay in that stored dictionary.
    /// </summary>
    private static Dictionary<int, string> SessionDict(string key)
    {
        Dictionary<int, string> d = HttpContext.Current.Session[key] as Dictionary<int, string>;
        if (d == null)
        {
            d = new Dictionary<int, string>();
            HttpContext.Current.Session[key] = d;
        }
        return d;
    }

    /// <summary>
    /// A missing key reads as -1, the no-selection value. A stored value that is not an int would
    /// make the cast throw.
    /// </summary>
    private static int SessionInt(string key)
    {
        object o = HttpContext.Current.Session[key];
        return o == null ? -1 : (int)o;
    }
    

    /// <summary>
    /// Replaces the list with every ID that GetIDsByPath returns for path, each mapped to that same
    /// path, and clears the selection. IDs must be distinct, since Add throws on a repeated key.
    /// </summary>
    private static void FillIdsByPath(ref int lastSel, ref Dictionary<int, string> ids, string path)
    {
        AddJobPresenter objAddJobPresenter = new AddJobPresenter();
        List<int> result = objAddJobPresenter.GetIDsByPath(path);

        ids = new Dictionary<int, string>();
        lastSel = -1;
        foreach (int val in result)
        {
            ids.Add(val, path);
        }
    }

    [WebMethod(EnableSession = true)]
    public static  void RefFNameChanged(string fname)
    {
        // Session-backed properties cannot be passed by ref, so they go through locals and are
        // written back after the call.
        int sel = lastRef;
        Dictionary<int, string> ids = refIds;
        FillIdsByPath(ref sel, ref ids, fname);
        lastRef = sel;
        refIds = ids;
    }

    [WebMethod(EnableSession = true)]
    public static void DwnFNameChanged(string fname)
    {
        int sel = lastDwn;
        Dictionary<int, string> ids = dwnIds;
        FillIdsByPath(ref sel, ref ids, fname);
        lastDwn = sel;
        dwnIds = ids;
    }


    /// <summary>
    /// Builds entries such as 42 (c:\jobs\a.mxf) from key 42 and value C:\Jobs\A.mxf. It then keeps
    /// those that contain nval in lower case, which makes the match case-insensitive.
    /// </summary>
    private static List<string> GetList(string nval, Dictionary<int, string> idss)
    {
        List<string> jids = new List<string>();

        foreach (KeyValuePair<int, string> kvp in idss)
        {
            string strKey = kvp.Key.ToString() + " (" + kvp.Value.ToLower() + ")";
            jids.Add(strKey);
        }
        if (!string.IsNullOrEmpty(nval))
        {
            jids = jids.FindAll(delegate (string a)
                {
                    return a.Contains(nval.ToLower());
                });
        }

        // If nothing matches, or the list is empty, the typed text itself is returned as the only
        // entry.
        if (jids.Count == 0)
            jids.Add(nval);
        return jids;
    }

    [WebMethod(EnableSession = true)]
    public static List<string> GetRefList(string nval)
    {
        return GetList(nval, refIds);
    }

    [WebMethod(EnableSession = true)]
    public static List<string> GetDwnList(string nval)
    {
        return GetList(nval, dwnIds);
    }

    private static void Selected(string nval, Dictionary<int, string> idss, out int selIdx)
    {
        // Expects an entry in the GetList form: the text before the first parenthesis is trimmed
        // and parsed, so 42 (c:\jobs\a.mxf) yields 42. Text without a parenthesis, null, or a
        // non-numeric prefix lands in the catch and yields -1.
        nval = HttpUtility.UrlDecode(nval);
        selIdx = -1;
        try
        {
            nval = nval.Substring(0, nval.IndexOf("(")).Trim();
            selIdx = int.Parse(nval);
            // A typed ID that is not yet listed is added to the session dictionary, with Path Not
            // Found when no job is returned. Page_Load then finds it and shows that text in the
            // path label.
            if (!idss.Keys.Contains(selIdx))
            {
                AddJobPresenter objAddJobPresenter = new AddJobPresenter();
                JobContract jobCont = objAddJobPresenter.GetJobInfo(selIdx);

                string path = "Path Not Found";
                if (jobCont != null)
                {
                    path = Path.Combine(jobCont.ContainerPath, jobCont.ContainerName);
                }
                idss.Add(selIdx, path);
            }
        }
        catch { selIdx = -1; }
    }

    [WebMethod(EnableSession = true)]
    public static void RefSelected(string nval)
    {
        int sel;
        Selected(nval, refIds, out sel);
        lastRef = sel;
    }

    [WebMethod(EnableSession = true)]
    public static void DwnSelected(string nval)
    {
        int sel;
        Selected(nval, dwnIds, out sel);
        lastDwn = sel;
    }

    [WebMethod(EnableSession = true)]
    public static void SwapClick()
    {
        // Exchanges both the selected IDs and their candidate lists, so each selection stays
        // paired with the list it came from.
        int i = lastDwn;
        lastDwn = lastRef;
        lastRef = i;
        Dictionary<int, string> dict = refIds;
        refIds = dwnIds;
        dwnIds = dict;
    }

    private bool StartJobInt()
    {
        // Both sides need a positive ID. A null or empty result from AddCompareJob is recorded as
        // Error and returns false, so the callers stay on the page. Any other result is stored in
        // jobstatus and returns true.
        if (lastDwn > 0 && lastRef > 0)
        {
            string retval = CommonProcess.Instance.AddCompareJob(lastRef, lastDwn);
            if (string.IsNullOrEmpty(retval))
            {
                jobstatus.Value = "Error";
            }
            else
            {
                jobstatus.Value = retval;
                return true;
            }
        }
        return false;
    }

    public void StartJobClickAndEmpty(object src, System.EventArgs e)
    {
        if (StartJobInt())
        {
            // Redirecting to the page itself starts a fresh non-postback request, so Page_Load
            // clears the fields and selections and reseeds the lists for a new comparison.
            Response.Redirect("CompareResults.aspx");
        }
    }

    public void StartJobClick(object src, System.EventArgs e)
    {

        if (StartJobInt())
        {
            Response.Redirect("AuroraVerifier.aspx");
        }
        
    }
}

public class NodeArgument
{
    int id;
    bool show;

    /// <summary>
    /// Parses text such as 7|true into Id 7 and Show true. Errors are swallowed, and fields parsed
    /// before the failure keep their values. So 7|maybe gives Id 7 and Show false, and unparseable
    /// input leaves 0 and false.
    /// </summary>
    public NodeArgument(string argStr)
    {
        try
        {
            string[] strArr = argStr.Split('|');
            id = int.Parse(strArr[0]);
            Show = bool.Parse(strArr[1]);
        }
        catch { }
    }

    public int Id
    {
        get { return id; }
    }

    public bool Show
    {
        get { return show; }
        set { show = value;}
    }
}
