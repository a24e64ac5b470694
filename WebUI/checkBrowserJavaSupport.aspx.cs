/*
 * Backs a page whose Page_Load handler is empty, so this code-behind adds no behaviour of its own
 * beyond what the Page base class provides.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using App_Code;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.Profile;
using IXMEBEX.Aurora.Web.Business.Logic;

using System.IO.Compression;
using System.Web.SessionState;
using IXMEBEX.Aurora.Web.Business;
using System.Linq.Expressions;

 public partial class checkBrowserJavaSupport : System.Web.UI.Page 
 {
    protected void Page_Load(object sender, EventArgs e)
    {  

    }


}
