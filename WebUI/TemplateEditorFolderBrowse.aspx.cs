/*
 * Runs the folder-browse popup for template output locations and hands its result back through
 * Session. On every request, GetOperation maps the mode query value (pass, fail, move or
 * moveotherwise, in any letter case) onto opMode. Page_Unload then writes the matching mode name
 * to Session["BrowseFolderMode"], and the two move modes also store BrowseClientID. Button1_Click
 * puts the chosen path in Session["BrowseFolderName"] and asks the parent window to close the
 * popup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebUI
{
    /// <summary>
    /// Class:TemplateEditorFolderBrowse - Used as New popup page for Output Location with the functionality of Asp: TreeView control.
    /// </summary>
    public partial class TemplateEditorFolderBrowse : System.Web.UI.Page
    {
        #region Variables
        /// <summary>
        /// Holds Operation Mode
        /// </summary>
        public OperationModes opMode;
        #endregion
        /// <summary>
        /// Each value maps to one query string in GetOperation and to one Session string in
        /// Page_Unload, so adding a mode means changing both methods.
        /// </summary>
        public enum OperationModes
        {
            /// <summary>
            /// Pass Location
            /// </summary>
            PassLocation = 0,

            /// <summary>
            /// Fail Location
            /// </summary>
            FailLocation = 1,

            /// <summary>
            /// Move Location
            /// </summary>
            MoveLocation = 2,

            MoveOtherwiseLocation = 3,
        }
        #region page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.cfileSelector.Visible = true;
            }
            // This also runs on postbacks, because opMode is a per-request field that Page_Unload
            // needs set again every time.
            GetOperation();
        }

        /// <summary>
        /// With no mode, or an unrecognised one, opMode keeps its default of 0, so passLocation is
        /// still written.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            if (opMode.Equals(OperationModes.PassLocation))
            {
                Session["BrowseFolderMode"] = "passLocation";
            }
            if (opMode.Equals(OperationModes.FailLocation))
            {
                Session["BrowseFolderMode"] = "failLocation";
            }
            if (opMode.Equals(OperationModes.MoveLocation))
            {
                Session["BrowseFolderMode"] = "moveLocation";
            }
            if (opMode.Equals(OperationModes.MoveOtherwiseLocation))
            {
                Session["BrowseFolderMode"] = "moveOtherwiseLocation";
            }
        }
        #endregion
        #region private methods
        private void GetOperation()
        {
            // Each comparison lower-cases the value, so Move and MOVE both select MoveLocation.
            if (Request.QueryString["mode"] != null && Request.QueryString["mode"].ToString().Length > 0)
            {
                if (Request.QueryString["mode"].ToString().ToLower().Equals("pass"))
                    opMode = OperationModes.PassLocation;
                if (Request.QueryString["mode"].ToString().ToLower().Equals("fail"))
                    opMode = OperationModes.FailLocation;
                if (Request.QueryString["mode"].ToString().ToLower().Equals("move"))
                {
                    opMode = OperationModes.MoveLocation;
                    if (Request.QueryString["BrowseClientID"] != null)
                    {
                        // A BrowseClientID that is not a whole number makes Convert.ToInt32 throw,
                        // which fails the page load.
                        Session["BrowseClientID"] = Convert.ToInt32(Request.QueryString["BrowseClientID"].ToString());
                    }
                }
                if (Request.QueryString["mode"].ToString().ToLower().Equals("moveotherwise"))
                {
                    opMode = OperationModes.MoveOtherwiseLocation;
                    if (Request.QueryString["BrowseClientID"] != null)
                    {
                        Session["BrowseClientID"] = Convert.ToInt32(Request.QueryString["BrowseClientID"].ToString());
                    }
                }
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Button Click event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string fileName = string.Empty;
            fileName = cfileSelector.Path;
            // templateCC removes this key and BrowseFolderMode on each of its own loads.
            Session["BrowseFolderName"] = fileName;
            // The true argument wraps the call in script tags, so it runs when the response loads
            // in the popup.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "Success", "parent.ClosePagePopup();", true);
        }
        #endregion
    }
}
