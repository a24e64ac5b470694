/*
 * Collects entries from a named Windows event log on one or more machines and flattens them into a
 * DataTable. GetEventLogs opens the log on each address and keeps entries whose source is the
 * slave verification service when control is "Slave", or the master controller service otherwise.
 * It builds one EventResult per kept entry, and GetResultData turns that list into a table with
 * one column per public property of the given type. An access or I/O failure stops the scan and
 * puts its message into errorMsg, but the rows gathered so far are still returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using AuroraTray.Contract;
using System.Reflection;
using System.Diagnostics;
using IXMEBEX.Aurora.SlaveController.Interfaces;

namespace AuroraTray.Data
{
    /// <summary>
    /// This class reads the service entries of the event logs.
    /// </summary>
    public class EventResultData
    {
        #region Singelton

        private static EventResultData instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static EventResultData Instance
        {
            get
            {
                if (instance == null)
                    instance = new EventResultData();

                return instance;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a list of Event Result.
        /// </summary>
        /// <returns> List of Event Result.</returns>

         public DataTable GetEventLogs(string logType, ArrayList ipAddress, string control, ref string errorMsg)
        {
            List<EventResult> logList = new List<EventResult>();
            try
            {
                EventLog eventLog = null;
                for (int i = 0; i < ipAddress.Count; i++)
                {
                    string IPAddress = ipAddress[i].ToString();
                    // The loopback address is replaced by ".", the local-machine name the EventLog
                    // APIs use; other local spellings such as "localhost" are passed through
                    // unchanged.
                    if (IPAddress.Equals("127.0.0.1"))
                    {
                        IPAddress = ".";
                    }

                    // A machine that lacks the named log is skipped without any message.
                    if (EventLog.Exists(logType, IPAddress))
                    {
                        eventLog = new EventLog(logType,IPAddress);

                        int max = eventLog.Entries.Count;
                        for (int k = 0; k < eventLog.Entries.Count; k++)
                        {
                            EventResult result = new EventResult();
                            EventLogEntry entry = eventLog.Entries[k];
                            DateTime stamp;
                            
                            // The comparison is exact and case-sensitive, so any other value,
                            // including null, selects master controller entries.
                            if (control == "Slave")
                            {
                                if (entry.Source.Equals("Aurora Slave Verification Service"))
                                {
                                    // Slave rows record the address as listed, not the "."
                                    // substitute, while master rows leave SlaveIPAddress unset.
                                    result.SlaveIPAddress = ipAddress[i].ToString();
                                    stamp = entry.TimeGenerated;
                                    // The general date/long time of the current culture (entry 83
                                    // of the en-US format list, which the invariant culture's
                                    // shorter list lacks).
                                    result.Date = stamp.ToString("G");
                                    result.EntryType = entry.EntryType.ToString();
                                    result.Message = entry.Message;
                                    logList.Add(result);
                                }
                            }
                            else if (entry.Source.Equals("Master Controller Service"))
                                {
                                    stamp = entry.TimeGenerated;
                                    result.Date = stamp.ToString("G");
                                    result.EntryType = entry.EntryType.ToString();
                                    result.Message = entry.Message;
                                    logList.Add(result);
                                }
                            eventLog.Close();

                        }

                    }
                }

            }
            catch (UnauthorizedAccessException exception)
            {
                // Only these two exception types are caught; any other exception propagates to the
                // caller, and no partial table is returned in that case.
                errorMsg= exception.Message;
            }
            catch (System.IO.IOException exception)
            {
                errorMsg = exception.Message; 
            }
            

            // A table is returned even after a caught failure, so an empty result can mean either
            // no matching entries or an error reported in errorMsg.
            return GetResultData(logList, typeof(EventResult));
        }

         public DataTable GetResultData(IList list, Type typ)
         {

             DataSet dataset = new DataSet();
             DataTable table = new DataTable();
             // Columns and row values are both built from this one array, so each value lines up
             // with its column whatever order GetProperties returns.
             PropertyInfo[] propInfo = typ.GetProperties();
             foreach (PropertyInfo p in propInfo)
             {
                 // A DataColumn created with only a name is typed as string, so every property
                 // value is stored as text.
                 table.Columns.Add(new DataColumn(p.Name));
             }
             foreach (object o in list)
             {
                 // Holds one slot per property, filled in the same order as the columns were
                 // added.
                 object[] items = new object[propInfo.Length];
                 int i = 0;
                 foreach (PropertyInfo prop in propInfo)
                 {
                     items[i++] = prop.GetValue(o, null);
                 }
                 table.Rows.Add(items);
             }
             // The table is returned on its own but stays attached to this DataSet, so adding it
             // to another DataSet requires removing it from this one first.
             dataset.Tables.Add(table);
             return table;
         }
       #endregion
   }
}
