/*
 * Declares the server controls of five pages as protected fields on their page classes, so the
 * page code can use the controls by name. ASP.NET fills each field with the control whose ID in
 * the page markup matches the field name. If a field is renamed but the markup ID is not, the
 * field is left null at run time. GetErrImage has no fields because it writes raw image bytes
 * instead of rendering controls.
 */
namespace WebUI {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class BrowsePopUp {
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected global::System.Web.UI.ScriptManager script1;
        
        protected global::System.Web.UI.WebControls.Label lblMsg;
        
        protected global::System.Web.UI.WebControls.TextBox txtPath;
        
        protected global::System.Web.UI.WebControls.ImageButton bltnLoadTree;
        
        protected global::System.Web.UI.WebControls.TreeView trvFolderExplorer;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

namespace WebUI {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class GetErrImage {
    }
}

namespace WebUI {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class Login {
        
        /// <summary>
        /// Login shows every validation, login failure and connection message here, and
        /// btnLogin_Click puts HTML markup into its Text.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblMsg;
        
        protected global::System.Web.UI.UpdateProgress progress1;
        
        protected global::System.Web.UI.WebControls.ValidationSummary Validationsummary1;
        
        /// <summary>
        /// Trimmed for the empty and forbidden-character checks, but LoginPresenter.ValidateLogin
        /// receives the control itself, not the trimmed text.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        
        /// <summary>
        /// Refused when its text has leading or trailing whitespace. It is never trimmed before it
        /// is validated.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtPwd;
        
        /// <summary>
        /// Its UniqueID is written into the Enter-key scripts of both text boxes, so pressing Enter
        /// in either box posts back as if this button were clicked.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnLogin;
        
        protected global::System.Web.UI.WebControls.Panel pnlLogin;
        
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    }
}

namespace WebUI {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class templateCC {
        
        protected global::UserControl_Navigation Navigation1;
        
        /// <summary>
        /// CheckCompatability rebinds this grid with the columns LoadGridView builds, so it stays
        /// empty until a check runs.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView gvTemplateInfo;
        
        protected global::System.Web.UI.WebControls.Button btnCheck;
        
        protected global::System.Web.UI.UpdatePanel upMain;
    }
}

namespace WebUI {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class TemplateEditorFolderBrowse {
        
        protected global::UserControl_ServerFileSelector fileSelector;
        
        /// <summary>
        /// Made visible on each first load, and its Path is stored as Session["BrowseFolderName"]
        /// when Button1_Click runs.
        /// </summary>
        protected global::UserControl_FileSelector cfileSelector;
        
        protected global::System.Web.UI.WebControls.Button Button1;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
