/*
 * Points hot folders at a new template after a legacy template import. The hot folder list is
 * fetched from JobProcess once and cached in a static field, and Init refetches it.
 * UpdateHotFolderReference picks the cached folders bound to the old template id that have no
 * template name. It saves each one again with the new template id and all its other settings
 * unchanged.
 */
#region using...

using System.Collections.Generic;
using System.Linq;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;

#endregion

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public static class TemplateLegacyImportPresenter
    {
        #region Fields

        /// <summary>
        /// Shared by every caller in the process; it stays null until HotFolders or Init first
        /// loads it.
        /// </summary>
        private static List<HotFolderContract> _hotFolders;

        #endregion Fields

     

        #region Properties

        /// <summary>
        /// Gets the hot folders.
        /// </summary>
        /// <value>
        /// The hot folders.
        /// </value>
        public static List<HotFolderContract> HotFolders
        {
            get
            {
                // Loads lazily on first read only; later reads return the same list even after
                // folders change, until Init replaces it.
                if (_hotFolders == null)
                    _hotFolders = JobProcess.Instance.GetHotFolders().ToList();
                return _hotFolders;
            }
        }       

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public static void Init()
        {
            _hotFolders = JobProcess.Instance.GetHotFolders().ToList();
           
        }

        /// <summary>
        /// Updates the hot folders reference to template.
        /// </summary>
        /// <param name="oldTemplateId">The old template id.</param>
        /// <param name="newTemplateId">The new template id.</param>
        /// <param name="userId">The user id.</param>
        public static void UpdateHotFolderReference(int oldTemplateId, int newTemplateId, int userId)
        {
            // Only folders whose TemplateName is null or empty are rebound. For example, with old
            // id 5, a folder with TemplateId 5 and TemplateName "" is updated, while one with
            // TemplateId 5 and a name is left alone.
            var hfs = HotFolders.Where(items => items.TemplateId == oldTemplateId && string.IsNullOrEmpty(items.TemplateName))
                .ToList();
            foreach (var hf in hfs)
            {
                // The existing id is passed by ref so SaveHotFolder updates this folder in place.
                // The cached entry still holds the old TemplateId afterwards, so a repeat call
                // relies on Init having refreshed the list.
                long id = hf.Id;
                string errorMsg = string.Empty;
                JobProcess.Instance.SaveHotFolder(ref id, userId, hf.HotFolderPath, newTemplateId, hf.SuccessPath,
                                                  hf.ErrorPath, hf.Cascaded, hf.Subfolders, hf.SortMode, hf.Priority,
                                                  hf.UseTemplateMoveContainerLocation, hf.LeaveFilesInPlace,
                                                  hf.ForeignKeyApplied, hf.IncludeFilters, hf.ExcludeFilters, 
                                                  hf.MoveSidecarFiles, ref errorMsg);
            }
        }

        #endregion
    }
}
