/*
 * Fills About-page controls from CommonProcess: a label gets the master assembly version and a
 * grid is bound to the slave assembly info.
 */
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Logic;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class AboutUsPresenter
    {
        public void SetMasterVersion(Label lbl)
        {
            lbl.Text = CommonProcess.Instance.GetMasterAssemblyVersion();
        }
        public void BindSlaveGrid(GridView grid)
        {
            grid.DataSource = CommonProcess.Instance.GetSlaveAssemblyInfo();
            grid.DataBind();
        }
    }
}
