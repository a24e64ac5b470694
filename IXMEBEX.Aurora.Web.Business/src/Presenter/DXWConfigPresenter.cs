/*
 * Serves the DXW configuration settings page by passing data between the page and
 * Logic.JobProcess.Instance, which reads, saves and deletes DXWConfigurationContract records.
 * Listings come out either bound to a GridView or as an HTML table string. In that string the cell
 * text is HTML-encoded, and each row carries a Delete button that calls a client-side
 * DeleteDXWConfiguration function with the record id. Add/edit and delete receive the id as text
 * and turn it into a long before handing off.
 */
using System;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Shared;
using System.IO;
using System.Web;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class DXWConfigPresenter
    {
        /// <summary>
        /// With no configurations it binds a null source, so the grid falls back to its empty
        /// state. Any exception is rethrown unchanged.
        /// </summary>
        public void BindGrid(GridView grdview, ref string Message)
        {
            try
            {
                DXWConfigurationContract[] dxwconfigurations = GetDXWConfigurationDetails();
                if (dxwconfigurations.Length < 1)
                {
                    grdview.DataSource = null;
                    grdview.DataBind();
                    return;
                }
                grdview.DataSource = dxwconfigurations;
                grdview.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public DXWConfigurationContract[] GetDXWConfigurationDetails()
        {
            DXWConfigurationContract[] dxwconfigurations = Logic.JobProcess.Instance.GetDXWConfigurations();
            return dxwconfigurations;
        }

        public string GetDXWConfigurationsData()
        {
            var data = string.Empty;
            var dxwconfigurations = Logic.JobProcess.Instance.GetDXWConfigurations();
            // The header cells follow the opening table tag directly, and each configuration then
            // appends one row.
            data = "<table class=\"table table-bordered table-condensed\" style=\"table-layout: fixed;\" >" +
                    "<th class=\"dxwTblSourceFolder\">Folder Path</th>" +
                    "<th class=\"dxwTblVideoFilter\">Video File Filter</th>" +
                    "<th class=\"dxwTblAudioFilter\">Audio File Filter</th>" +
                    "<th class=\"dxwTblLocationPref\">DXW file generated at</th>" +
                    "<th class=\"dxwTblLocationPath\">Location Path</th>" +
                    "<th class=\"dxwTblFilenameFormat\">Filename Format</th>" +
                    "<th class=\"dxwTblActions\"></th>";

            foreach (DXWConfigurationContract dxwconfiguration in dxwconfigurations)
            {
                string fileLocation = "Original File Location";
                // A LocationPreference of 1 shows User Defined Location. Any other value shows
                // Original File Location.
                if (dxwconfiguration.LocationPreference == 1)
                {
                    fileLocation = "User Defined Location";
                }

                string css = string.Empty;
                // Shown as a pattern built from the id, so id 7 gives XXXXXX-FolderName-7. Like
                // the button markup, it is inserted without Encode, while every text field from
                // the contract is encoded.
                string filenameFormat = "XXXXXX-FolderName-" + dxwconfiguration.Id;
                data += string.Format("<tr class=\"" + css + "\">"
                     + "<td class=\"dxwTblSourceFolder\">{0}</td>"
                     + "<td class=\"dxwTblVideoFilter\">{1}</td>"
                     + "<td class=\"dxwTblAudioFilter\">{2}</td>"
                     + "<td class=\"dxwTblLocationPref\">{3}</td>"
                     + "<td class=\"dxwTblLocationPath\">{4}</td>"
                     + "<td class=\"dxwTblFilenameFormat\">{5}</td>"
                     + "<td class=\"dxwTblActions\">{6}</td>"
                     + "", Encode(dxwconfiguration.FolderPath),
                           Encode(dxwconfiguration.RegExForVideoFiles),
                           Encode(dxwconfiguration.RegExForAudioFiles),
                           Encode(fileLocation),
                           Encode(dxwconfiguration.UserDefinedFolderPath),
                           filenameFormat,
                           GetDeleteButton(dxwconfiguration.Id)
                    );
            }
            data += "</table>";
            return data;
        }

        /// <summary>
        /// Places the id inside the onclick call, so id 42 gives DeleteDXWConfiguration(42).
        /// </summary>
        private static string GetDeleteButton(long id)
        {
            string content = string.Empty;
            content = "<input type='button' class='btn btn-sm btn-danger' value='Delete' onclick='DeleteDXWConfiguration({0})'>";

            return string.Format(content, id.ToString());
        }

        private static string GetEditButton(long id)
        {
            string content = string.Empty;
            content = "<input type='button' class='btn btn-sm btn-success ' value='Edit' onclick='EditDXWConfiguration({0})'>";
            return string.Format(content, id.ToString());
        }

        /// <summary>
        /// Relies on HttpContext.Current, so it works only while a web request is being handled.
        /// Outside one, Current is null and the call throws.
        /// </summary>
        private static string Encode(string value)
        {
            return HttpContext.Current.Server.HtmlEncode(value);
        }

        public bool ValidateDXWConfiguration(string folderPath, string RegEXForVideo, string RegExForAudio)
        {
            return true;
        }

        /// <summary>
        /// A null or empty Id becomes 0 in the contract. Any other text goes through long.Parse,
        /// which throws on non-numeric or out-of-range input. The returned status is whatever
        /// AddOrEditDXWConfiguration reports.
        /// </summary>
        public bool AddOrEditDXWConfiguration(string Id, string DxwFolderPath, string RegExForAudioFiles, string RegExForVideoFiles, byte LocationPreference, string UserDefinedFolderPath)
        {
            DXWConfigurationContract configurationContract = new DXWConfigurationContract();
            bool status = false;
            long jobid = 0;
            if (!string.IsNullOrEmpty(Id))
            {
                jobid = long.Parse(Id);
            }

            configurationContract.Id = jobid;
            configurationContract.FolderPath = DxwFolderPath;
            configurationContract.RegExForAudioFiles = RegExForAudioFiles;
            configurationContract.RegExForVideoFiles = RegExForVideoFiles;
            configurationContract.LocationPreference = LocationPreference;
            configurationContract.UserDefinedFolderPath = UserDefinedFolderPath;

            status = Logic.JobProcess.Instance.AddOrEditDXWConfiguration(configurationContract);
            return status;
        }
        
        public DXWConfigurationContract GetDXWConfigurationForId(int id)
        {
            return Logic.JobProcess.Instance.GetDXWConfigurationForId(id);
        }

        /// <summary>
        /// Same id rule as AddOrEditDXWConfiguration: null or empty becomes 0, and non-numeric text
        /// throws before any delete is attempted.
        /// </summary>
        public bool DeleteDXWConfiguration(string Id)
        {
            long jobid = 0;
            if (!string.IsNullOrEmpty(Id))
            {
                jobid = long.Parse(Id);
            }
            return Logic.JobProcess.Instance.DeleteDXWConfiguration(jobid);
        }
    }
}
