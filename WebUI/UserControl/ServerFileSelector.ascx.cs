/*
 * A server-side path picker: a text box plus a select button, with a required-field validator and
 * a server browser script included on load. Path runs the text through GetUNCPath. The
 * PostbackOnSelect and AddEndRequest flags are both true by default.
 */
using System;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Presenter;

/// <summary>
/// Validators read Path, so they check the converted value rather than the raw text.
/// </summary>
[ValidationProperty("Path")]
public class UserControl_ServerFileSelector : System.Web.UI.UserControl
{
    protected TextBox textBox;
    protected RequiredFieldValidator PathRequiredFieldValidator;
    protected HtmlInputButton selectButton;

    private bool postbackOnSelect = true;
    private bool addEndRequest = true;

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

    public bool PostbackOnSelect
    {
        get
        {
            string pageName = this.Page.ToString();
            // Page.ToString returns the compiled page type name, so on the page compiled as
            // ASP.hotfolderinsertedit_aspx this is always false, whatever the setter stored.
            if (pageName == "ASP.hotfolderinsertedit_aspx")
            {
                return false;
            }
            return postbackOnSelect;
        }
        set
        {
            postbackOnSelect = value;
        }
    }

    public bool AddEndRequest
    {
        get
        {
            return addEndRequest;
        }
        set
        {
            addEndRequest = value;
        }
    }

    public string Path
    {
        get
        {
            return AddJobPresenter.GetUNCPath(textBox.Text);
        }
        set
        {
            textBox.Text = value;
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
            return textBox.Width;
        }
        set
        {
            textBox.Width = value;
        }
    }

    public void SetOnChangeHandler(EventHandler handler)
    {
        // Each call adds another subscription, and every subscribed handler runs on a postback in
        // which the text changed.
        textBox.TextChanged += new EventHandler(handler);
    }

    public bool Enabled
    {
        set
        {
            // Both the text box and the select button follow the flag, so neither can be used to
            // change the path while it is disabled.
            textBox.Enabled = value;
            selectButton.Disabled = !value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.ClientScript.IsClientScriptIncludeRegistered("jquery.serverBrowser.js"))
        {
            this.Page.ClientScript.RegisterClientScriptInclude("jquery.serverBrowser", "js/jquery.serverBrowser.js");
        }
    }
}
