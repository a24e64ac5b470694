/*
 * Business-layer entry point for event log queries; a lazily created shared instance hands every
 * argument straight to EventResultData.GetEventLogs and returns its table unchanged.
 */
using System.Data;
using System.Collections;
using AuroraTray.Contract;
using AuroraTray.Data;

namespace AuroraTray.Business
{
    /// <summary>
    /// This class performing buisness Logic operations for Event Logs.
    /// </summary>
    public class EventResultBL
    {
         #region Singelton

        private static EventResultBL instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static EventResultBL Instance
        {
            get
            {
                if (instance == null)
                    instance = new EventResultBL();

                return instance;
            }
        }

        #endregion

        #region Public Methods

         public DataTable GetEventLogs(string logType, ArrayList ipAddress, string control, ref string errorMsg)
        {
            // errorMsg is written only when reading a log is refused or hits an I/O error;
            // otherwise it keeps whatever value the caller passed in.
            return EventResultData.Instance.GetEventLogs(logType, ipAddress,control, ref errorMsg);
        }
      #endregion
    }
}
