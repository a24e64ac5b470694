/*
 * Reads the language rows from the data layer and turns each row of the dataset's first table into
 * a LanguagesContract, through one instance created on first access. Any exception is written to
 * the event log and the languages built so far are returned instead of the exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

using IXMEBEX.Aurora.Shared.Errors;

using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    /// <summary>
    /// Class that contains all of the Logic for the Languages
    /// </summary>
    public class LanguagesLogic
    {

        private static LanguagesLogic instance = null;
        private LanguagesLogic()
        {
        }
        public static LanguagesLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguagesLogic();
                }
                return instance;
            }
        }

        /// <summary>
        /// Get the list of Languages from the Database
        /// upon an exception, the event logger will be notified and the Languages read so far are returned
        /// </summary>
        /// <returns>list of Languages found</returns>
        public List<LanguagesContract> GetLanguages()
        {
            DataSet dataSet = null;
            List<LanguagesContract> listLanguages = new List<LanguagesContract>();

            try
            {
                dataSet = LanguagesProcess.Instance.GetLanguages();
                // A null dataset, one with no tables, or an empty first table returns an empty
                // list.
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        LanguagesContract c = new LanguagesContract();
                        // A database null reads as an empty string, so LanguageID keeps its
                        // default; "12" becomes 12, while non-numeric text throws and ends the
                        // loop.
                        if (dr["id"] != null && dr["id"].ToString() != "")
                        {
                            c.LanguageID = Convert.ToInt64(dr["id"].ToString());
                        }
                        // Null code or name columns become empty strings rather than null.
                        c.LanguageCode = dr["tLanguageCode"].ToString();
                        c.LanguageName = dr["tLanguageName"].ToString();

                        listLanguages.Add(c);
                    }
                }
            }
            catch(Exception ex)
            {
                // Only the message is logged; rows added before the failure stay in the list.
                EventLogger.WriteToEventLog(ex.Message, "Master Controller Business", EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
            }

            return listLanguages;
        }  
    }
}
