/*
 * Passes a page's requests for custom results stylesheets and the custom CSS name on to
 * CustomReportProcess and CommonProcess, and binds the stored "Results.xsl" resources to a
 * GridView.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Logic;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class CustomResourcePresenter
    {
        public void BindGrid(GridView grdview, ref string Message)
        {
            string strMessage = string.Empty;
            try
            {
                // Only resources of the "Results.xsl" type are listed, the same type AddItem
                // stores, so added items show here.
                var collection = CustomReportProcess.Instance.GetAllCustomReoucesByType("Results.xsl");

                // A null or empty collection binds a null source, which clears any rows the grid
                // showed before.
                if (collection == null || collection.Count < 1)
                {
                    grdview.DataSource = null;
                    grdview.DataBind();
                    return;
                }
                else
                {
                    grdview.DataSource = collection;
                    grdview.DataBind();
                }
            }
            catch (Exception)
            {
                // Errors go to the caller unchanged, and Message is left as it was.
                throw;
            }
        }
        public void DeleteItem(int id, ref string msg)
        {
            // msg is passed by reference to the delete call, which may write to it.
            CustomReportProcess.Instance.DeleteCustomResource(id, ref msg);
        }

        public void AddItem(string name, string filePath, bool isActive, ref string msg)
        {
            CustomReportProcess.Instance.AddCustomResourceType("Results.xsl", name, filePath, isActive, ref msg);
        }

        public String GetDefaultResultsXSL()
        {
            return CommonProcess.Instance.GetDefaultResultsXSL();
        }

        public String GetCustomCSSName()
        {
            return CustomReportProcess.Instance.GetCustomCSSName();
        }

        public String SetCustomCSSName(String val)
        {
            return CustomReportProcess.Instance.SetCustomCSSName(val);
        }
    }
}
