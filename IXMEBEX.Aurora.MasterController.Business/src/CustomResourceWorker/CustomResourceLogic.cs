using System;
using System.Collections.Generic;
using System.Data;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;

namespace IXMEBEX.Aurora.MasterController.Business.CustomResourceWorker
{
    /// <summary>
    /// Logic related to the Custom Resource handling.
    /// </summary>
    public class CustomResourceLogic
    {
        #region Static Members

        /// <summary>
        /// Instance of the CustomResourceLogic Class.
        /// </summary>
        private static CustomResourceLogic instance;

        /// <summary>
        /// Static Constructor.
        /// </summary>
        static CustomResourceLogic()
        {
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor for CustomResourceLogic.
        /// </summary>
        private CustomResourceLogic()
        {

        }
        #endregion

        #region Public Members

        /// <summary>
        /// Instance of the CustomResourceLogic Class.
        /// </summary>
        public static CustomResourceLogic Instance
        {
            get
            {
                // Created on first access; later calls return the same object.
                if (instance == null)
                {
                    instance = new CustomResourceLogic();
                }
                return instance;
            }
        }
        /// <summary>
        /// Used to get all the custom resources by type
        /// </summary>
        public List<CustomResourceContract> GetAllCustomReoucesByType(string resourceType)
        {
            List<CustomResourceContract> lstResult = new List<CustomResourceContract>();
            try
            {
                DataSet ds = null;
                ds = CommonLogic.Instance.GetAllCustomReoucesByType(resourceType);
                CustomResourceContract customResourceContract = null;
                // Only the first table is read, so the data set must hold at least one; an empty
                // table yields an empty list.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    customResourceContract = new CustomResourceContract();
                    // The ID is turned into text and parsed back, so it must read as a whole
                    // number within Int32 range; a null ID becomes empty text and throws
                    // FormatException.
                    customResourceContract.Id = Convert.ToInt32(dr["ID"].ToString());
                    customResourceContract.Name = Convert.ToString(dr["Name"]);
                    customResourceContract.ResourceType = Convert.ToString(dr["ResourceType"]);
                    // A null IsActive throws InvalidCastException, while a null Name or
                    // ResourceType comes back as an empty string.
                    customResourceContract.IsActive = Convert.ToBoolean(dr["IsActive"]);
                    lstResult.Add(customResourceContract);
                }
            }
            catch
            {
                // Rethrows unchanged, so the caller sees the original exception and stack trace.
                throw;
            }

            return lstResult;
        }

        /// <summary>
        /// Used to add new custom resource type
        /// </summary>
        public void AddCustomResourceType(string resourceType, string name, string filePath, bool isActive, ref string msg)
        {
            // msg is passed by ref, so any value the data service sets reaches this method's
            // caller.
            CommonLogic.Instance.AddCustomResourceType(resourceType, name, filePath, isActive, ref msg);
        }

        /// <summary>
        /// Used to delete custom resource type
        /// </summary>
        public void DeleteCustomResourceType(int id, ref string msg)
        {
            CommonLogic.Instance.DeleteCustomResourceType(id, ref msg);

        }

        /// <summary>
        /// Gives the name of the Custom CSS Name
        /// </summary>
        public string GetCustomCSSName()
        {
            return CommonLogic.Instance.GetCustomCSSName();
        }

        /// <summary>
        /// Sets the name of the custom CSS name.
        /// </summary>
        public string SetCustomCSSName(string val)
        {
            return CommonLogic.Instance.SetCustomCSSName(val);
        }

        public bool UpdateCustomResourceFilesContent(string compressedContent)
        {

            return CommonLogic.Instance.UpdateCustomResourceFilesContent(compressedContent);
        }
        #endregion
    }
}
