/*
 * Presenter for a Web Forms hot folder page: it fills grids and drop-down lists and passes save
 * and delete calls to JobProcess.Instance. GetHotFolders strips credentials from every path and
 * fills in missing template names, and BindGrid shows its result. The template drop-down merges
 * smart templates with profile templates, and the two sides are told apart by a "-" prefix on
 * smart template ids. The sort and priority lists are built from enum values once per presenter
 * instance, when it is created.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using System.Linq;
using Prop = IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using System.Drawing;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    /// <summary>
    /// Id/Name pair bound as the value and text of the sort-mode drop-down.
    /// </summary>
    public class HotfolderSortContract
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Id/Name pair bound as the value and text of the priority drop-down.
    /// </summary>
    public class HotfolderPriorityContract
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }


    public class HotFolderPresenter
    {
        #region getHotFolderDetails

        /// <summary>
        /// Returns an empty string when the template or its default profile is missing. Any
        /// exception is swallowed too, so callers cannot tell a failed lookup from a template with
        /// no default.
        /// </summary>
        public string GetTemplateDefaultProfileXml(int templateId)
        {
            var defaultprofileXml = string.Empty;
            try
            {
                var temp = TemplateProcess.Instance.GetTemplateById(templateId);

                if (temp != null && temp.ProfileDefault != null)
                    defaultprofileXml = temp.ProfileDefault.Xml;
            }
            catch
            {
            }

            return defaultprofileXml;
        }

        /// <summary>
        /// hotFolderID and errorMessage are passed by reference, so whatever
        /// JobProcess.Instance.SaveHotFolder writes to them reaches the caller.
        /// </summary>
        public long SaveHotFolder(ref long hotFolderID, int userId, string path, int templateID, string successPath, string errorPath, int cascaded, bool checkSubfolders, int sortMode, int priority, bool useTemplateMoveContainerLocation, bool LeaveFilesInPlace, bool foreignKeyApplied, string includeFilters, string excludeFilters, bool moveSidecarFiles, ref string errorMessage)
        {
            return JobProcess.Instance.SaveHotFolder(ref hotFolderID, userId, path, templateID, successPath, errorPath, cascaded, checkSubfolders, sortMode, priority, useTemplateMoveContainerLocation, LeaveFilesInPlace, foreignKeyApplied, includeFilters, excludeFilters, moveSidecarFiles, ref errorMessage);
        }

        public bool DeleteHotFolder(DropDownList ddlHotFolder, Label lblMessage)
        {
            bool _status = false;
            string _verificationMessage = string.Empty;
            // The placeholder is recognised by its display text, so no id is parsed for it.
            if (ddlHotFolder.SelectedItem.ToString() == "--Select--")
            {
                lblMessage.Text = "Please select a hotfolder to delete!";
                lblMessage.ForeColor = Color.Red;
                _status = false;
            }
            else
            {
                // SelectedValue is parsed as an int and then widened to long, so a non-numeric
                // value or one outside int range throws here.
                long hotFolderId = int.Parse(ddlHotFolder.SelectedValue);
                string hotFolderPath = ddlHotFolder.SelectedItem.Text;
                _status = JobProcess.Instance.DeleteHotFolder(hotFolderId, hotFolderPath, ref _verificationMessage);
                if (_status)
                {
                    lblMessage.Text = "HotFolder deleted successfully!";
                    lblMessage.ForeColor = Color.Green;
                }
                else
                {
                    // On failure the service's message is shown, and the label keeps whatever
                    // colour it had before.
                    lblMessage.Text = _verificationMessage;
                }
            }
            return _status;
        }

        /// <summary>
        /// Overload for callers without page controls; it returns JobProcess's status and passes
        /// its message back through errorMessage.
        /// </summary>
        public bool DeleteHotFolder(long hotFolderId, string hotFolderPath, ref string errorMessage)
        {
            bool _status = false;
            _status = JobProcess.Instance.DeleteHotFolder(hotFolderId, hotFolderPath, ref errorMessage);
            return _status;
        }

        public HotFolderContract[] GetHotFolders()
        {
            var allHF = JobProcess.Instance.GetHotFolders();

            // The contracts are changed in place, so the returned array holds credential-free
            // paths; null paths are skipped.
            for (int i = 0; i < allHF.Count(); i++)
            {
                if (allHF[i].SuccessPath != null)
                {
                    allHF[i].SuccessPath = allHF[i].SuccessPath.GetPathWithoutCredentials();
                }
                if (allHF[i].ErrorPath != null)
                {
                    allHF[i].ErrorPath = allHF[i].ErrorPath.GetPathWithoutCredentials();
                }
                if (allHF[i].HotFolderPath != null)
                {
                    allHF[i].HotFolderPath = allHF[i].HotFolderPath.GetPathWithoutCredentials();
                }
            }

            // The template list is fetched only if at least one hot folder has no template name.
            // Ids are compared as strings, so TemplateId 7 matches template Id "7" and gets the
            // name "Legacy( " plus that template's name plus " )".
            if (allHF.Where(items => string.IsNullOrEmpty(items.TemplateName)).Any())
            {
                var templates = new NewTemplateProcess().GetAllTemplates();
                foreach (var hotFolder in allHF)
                    if (string.IsNullOrEmpty(hotFolder.TemplateName))
                    {
                        var template = templates.Where(items => items.Id == hotFolder.TemplateId.ToString()).FirstOrDefault();
                        if (template != null)
                            hotFolder.TemplateName =  "Legacy( " + template.Name +" )";
                        else
                            hotFolder.TemplateName = "Legacy Unknown Template";

                        
                    }
            }
            return allHF;
        }

        public void BindGrid(GridView grdview, ref string Message)
        {
            string _verificationMessage = string.Empty;
            try
            {
                var hotFolders = GetHotFolders();
                
                
                // An empty result binds null, so the grid shows its empty state instead of rows
                // from an earlier bind.
                if (hotFolders.Length < 1)
                {
                    grdview.DataSource = null;
                    grdview.DataBind();
                    return;
                }

            
                grdview.DataSource = hotFolders;
                grdview.DataBind();

            }
            catch (Exception)
            {
                throw;
            }
        }


        public void BindTemplateDropDown(DropDownList ddl)
        {
            try
            {
                ddl.Items.Clear();
                ddl.DataSource = getTemplatesAndSmartTemplatesList();
                ddl.DataBind();
                // The value and text fields are set after the first bind, so it is the second
                // DataBind that maps Id and Name onto the list items.
                ddl.DataValueField = "Id";
                ddl.DataTextField = "Name";
                ddl.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Smart templates come first, and their Id gets a "-" prefix, so smart id 5 becomes "-5"
        /// while profile template 5 stays "5". The prefix is written into the objects returned by
        /// GetAllSmartTemplates.
        /// </summary>
        private List<Aurora.Shared.Template> getTemplatesAndSmartTemplatesList()
        {
            List<Aurora.Shared.Template> returnList = new List<Aurora.Shared.Template>();
            var processObj = new NewTemplateProcess();

            var getTemplatesTemp = processObj.GetAllSmartTemplates();
            foreach (var temp in getTemplatesTemp) { temp.Id = "-" + temp.Id; returnList.Add(temp);  }

            List<Prop.ProfileTemplateContract> list = TemplateProcess.Instance.GetTemplates();
            foreach (Prop.ProfileTemplateContract contract in list)
            { returnList.Add(new Aurora.Shared.Template() { Id = contract.Id.ToString(), Name = contract.Name, IsSmart = false});}
            return returnList;
        }

        /// <summary>
        /// Field initializer run once per presenter instance; Id is the enum's numeric value and
        /// Name comes from ToDescription.
        /// </summary>
        List<HotfolderSortContract> hfSortContracts =
            Enum.GetValues(typeof (HotfolderSortMode)).Cast<HotfolderSortMode>().Select(
                cnt => new HotfolderSortContract {Id = (int) cnt, Name = cnt.ToDescription()}).ToList();

        public void BindHotfolderSortDropDown(DropDownList ddl)
        {
            try
            {
                ddl.Items.Clear();
                ddl.DataSource = hfSortContracts;
                ddl.DataValueField = "Id";
                ddl.DataTextField = "Name";
                ddl.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Built the same way as the sort list, from JobPriorityMode members.
        /// </summary>
        List<HotfolderPriorityContract> hfPrioritytContracts =
            Enum.GetValues(typeof (JobPriorityMode)).Cast<JobPriorityMode>().Select(
                cnt => new HotfolderPriorityContract {Id = (int) cnt, Name = cnt.ToDescription()}).ToList();

        public void BindHotfolderPriorityDropDown(DropDownList ddl)
        {
            try
            {
                ddl.Items.Clear();
                ddl.DataSource = hfPrioritytContracts;
                ddl.DataValueField = "Id";
                ddl.DataTextField = "Name";
                ddl.DataBind();
                // Enum.GetValues orders members by their underlying values, so this preselects the
                // last priority in that order.
                ddl.SelectedIndex = ddl.Items.Count - 1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns JobProcess's delete status, with any message passed back through
        /// _verificationMessage; it behaves the same as the DeleteHotFolder overload without
        /// controls.
        /// </summary>
        public bool DeleteRowInGrid(long hotFolderid, string path, ref string _verificationMessage)
        {
            bool _status = false;
            _status = JobProcess.Instance.DeleteHotFolder(hotFolderid, path, ref _verificationMessage);
            return _status;
        }

        #endregion
    }
}
