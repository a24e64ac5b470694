/*
 * Error page code-behind; its load handler is empty and does no work.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class Error : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
       
    }
}
