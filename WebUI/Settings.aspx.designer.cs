/// <summary>
/// The controls of Settings.aspx that the code-behind names without declaring them.
/// </summary>
public partial class Settings
{
    protected System.Web.UI.WebControls.CheckBox AdvAudRepGen;
    protected System.Web.UI.WebControls.CheckBox FingerPrintCmpEnabled;
    protected System.Web.UI.WebControls.CheckBox MultiTenantCheck;
    protected System.Web.UI.WebControls.CheckBox disableAc3CrcSync;
    protected System.Web.UI.WebControls.CheckBox ldapUseSSl;
    protected UserControl_ServerFileSelector BrowsdecryptLocation;
    protected System.Web.UI.WebControls.ListBox TimecodeReferencies;
    protected System.Web.UI.WebControls.DropDownList ddlLDAPActiveUser;
    protected System.Web.UI.WebControls.DropDownList ddlLDAPNotificationType;
    protected System.Web.UI.WebControls.DropDownList ddlLDAPUserType;
    protected System.Web.UI.WebControls.DropDownList ddlLdapMapEmail;
    protected System.Web.UI.WebControls.DropDownList ddlLdapMapFirstName;
    protected System.Web.UI.WebControls.DropDownList ddlLdapMapLastName;
    protected System.Web.UI.WebControls.DropDownList ddlLdapMapName;
    protected System.Web.UI.WebControls.DropDownList ldapConflictPolicy;
    protected System.Web.UI.WebControls.DropDownList ldapImportPolicy;
    protected System.Web.UI.WebControls.DropDownList ldapUpdatePolicy;
    protected System.Web.UI.WebControls.RadioButton decryptionSetExtFolder;
    protected System.Web.UI.WebControls.RadioButton decryptionSetSameFolder;
    protected System.Web.UI.WebControls.Button ldapImportSave;
    protected System.Web.UI.WebControls.Label ldapImportStatus;
    protected System.Web.UI.WebControls.Label ldapStatus;
    protected System.Web.UI.WebControls.Label ldapMapNameValidator;
    protected System.Web.UI.WebControls.Label ldapPortValidator;
    protected System.Web.UI.WebControls.Label ldapSearchStartDNValidator;
    protected System.Web.UI.WebControls.Label ldapSearchTemplateValidator;
    protected System.Web.UI.WebControls.Label ldapServerValidator;
    protected System.Web.UI.WebControls.TextBox ldapLoginDN;
    protected System.Web.UI.WebControls.TextBox ldapPassword;
    protected System.Web.UI.WebControls.TextBox ldapPort;
    protected System.Web.UI.WebControls.TextBox ldapSearchStartDN;
    protected System.Web.UI.WebControls.TextBox ldapSerchTemplate;
    protected System.Web.UI.WebControls.TextBox ldapServer;
    protected System.Web.UI.WebControls.TextBox txtLdapMapEmail;
    protected System.Web.UI.WebControls.TextBox txtLdapMapFirstName;
    protected System.Web.UI.WebControls.TextBox txtLdapMapLastName;
    protected System.Web.UI.WebControls.TextBox txtLdapMapName;
    protected System.Web.UI.WebControls.Table ldapSearchResult;
    protected System.Web.UI.WebControls.PlaceHolder plch;
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton shall;
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton shboth;
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton shcmp;
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton shdwn;
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton shjobs;
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton shref;
    protected System.Web.UI.HtmlControls.HtmlInputText tcrinacc;
    protected System.Web.UI.HtmlControls.HtmlButton timecodeSave;
    protected System.Web.UI.HtmlControls.HtmlGenericControl timeCodeSaveHint;
}
