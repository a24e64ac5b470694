/*
 * Bridges the localisation data layer to callers. It turns the rows read for a UI module into
 * name/value contracts and passes the selected UI language option through to storage and back. The
 * single instance is created lazily on first access.
 */
using System;
using System.Collections.Generic;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using System.Data;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using System.Diagnostics;
using IXMEBEX.Aurora.MasterController.Data.MultiLanguageUIProvider;

namespace IXMEBEX.Aurora.MasterController.Business.MultiLanguagueUIWorker
{
    public class MultiLanguagueUILogic
    {
        private static MultiLanguagueUILogic instance;

        private MultiLanguagueUILogic()
        {
        }

        public static MultiLanguagueUILogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MultiLanguagueUILogic();
                }

                return instance;
            }
        }

        /// <summary>
        /// This function will get the Multilangugedata Item
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public List<MultiLanguageUIContract> GetDataItems(string moduleName)
        {
            DataSet ds = null;
            List<MultiLanguageUIContract> resultMultilanguage = new List<MultiLanguageUIContract>();
            try
            {
                ds = MultiLanguageUIProcess.Instance.GetDataItems(moduleName);

                // A null data set, one with no tables, or a first table with no rows all yield an
                // empty list.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    MultiLanguageUIContract multi;
                    foreach (DataRow drItem in ds.Tables[0].Rows)
                    {
                        multi = new MultiLanguageUIContract();
                        // An empty id leaves ID at its default. A non-numeric id makes
                        // Convert.ToInt64 throw, which ends the loop at that row.
                        if (drItem["id"] != null && drItem["id"].ToString() != "") { multi.ID = Convert.ToInt64(drItem["id"].ToString()); }
                        // A database null becomes an empty string through ToString, so Name and
                        // Value are never null.
                        multi.Name = drItem["Name"].ToString();
                        multi.Value = drItem["Value"].ToString();
                        resultMultilanguage.Add(multi);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The caller receives the rows added before the
                // failure and never gets null.
                EventLogger.WriteToEventLog(ex.Message, "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return resultMultilanguage;
        }

        /// <summary>
        /// This function will set the UI language option
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool SetUILanguageOptionData(string val)
        {
            // The data layer's result is returned unchanged, and unlike GetDataItems no exception
            // is caught here.
            return MultiLanguageUIProcess.Instance.SetUILanguageOptionData(val);
        }

        /// <summary>
        /// This function will get the whether already selected language option is there or not
        /// </summary>
        /// <returns></returns>
        public string GetUILanguageOptionData()
        {
            string val = "";
            // The stored option is returned as the data layer gives it, with no check or default
            // applied.
            val = MultiLanguageUIProcess.Instance.GetUILanguageOptionData();
            return val;
        }
    }
}
