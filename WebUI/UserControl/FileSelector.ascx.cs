/*
 * A path-entry user control: a text box whose value is exposed as Path, a required-field validator
 * that callers can switch off, and a client script that is included when the control loads.
 */
using System;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Presenter;

/// <summary>
/// Page validators read Path, so they see the text after AddJobPresenter.GetUNCPath rather than the
/// raw typed text.
/// </summary>
[ValidationProperty("Path")]
public class UserControl_FileSelector : System.Web.UI.UserControl
{
    protected TextBox tbPath;
    protected RequiredFieldValidator PathRequiredFieldValidator;

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected Global ApplicationInstance
    {
        get
        {
            return ((Global)(this.Context.ApplicationInstance));
        }
    }

    public bool FolderOnly { get; set; }

    public string Path
    {
        get
        {
            return AddJobPresenter.GetUNCPath(tbPath.Text);
        }
        set
        {
            tbPath.Text = value;
        }
    }

    public bool UsePathValidation
    {
        set
        {
            PathRequiredFieldValidator.Enabled = value;
        }
    }

    public Unit TextBoxWidth
    {
        get
        {
            return tbPath.Width;
        }
        set
        {
            tbPath.Width = value;
        }
    }

    public bool Enabled
    {
        set
        {
            tbPath.Enabled = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Checking the include key first keeps several selectors on one page from adding
        // fileSelector.js more than once.
        if (!this.Page.ClientScript.IsClientScriptIncludeRegistered("fileSelector.js"))
        {
            this.Page.ClientScript.RegisterClientScriptInclude("fileSelector.js", "js/fileSelector.js");
        }
    }
}
