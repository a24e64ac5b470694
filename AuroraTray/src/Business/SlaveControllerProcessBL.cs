/*
 * Reads the registered slave controllers through SlaveControllerProcessData and uses them to
 * decide which edition, Pro or Std, to report. GetSlaves maps each row to a SlaveController
 * holding host, port, protocol and service name as text. GetVersion walks that list, builds a .NET
 * Remoting proxy from each slave's URL and asks it for its SKU string. The first slave that
 * answers decides the result, and every failure falls back to Std.
 */
using System;
using System.Data;
using System.Collections.Generic;
using AuroraTray.Data;
using AuroraTray.Contract;
using IXMEBEX.Aurora.SlaveController.Interfaces;

namespace AuroraTray.Business
{
    /// <summary>
    /// This class performing buisness Logic operations for Slave Controllers.
    /// </summary>
    public class SlaveControllerProcessBL
    {
        #region Singelton

        private static SlaveControllerProcessBL instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static SlaveControllerProcessBL Instance
        {
            get
            {
                if (instance == null)
                    instance = new SlaveControllerProcessBL();

                return instance;
            }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Gets all slave controllers
        /// </summary>
        /// <returns>List of slave controllers</returns>
        public List<SlaveController> GetSlaves()
        {
            // The list starts empty, so a missing or empty result gives an empty list rather than
            // null, and GetVersion then reports Std.
            List<SlaveController> slaves = new List<SlaveController>();
            DataSet slaveResult = SlaveControllerProcessData.Instance.GetSlaves();

            if (slaveResult != null && slaveResult.Tables.Count > 0 && slaveResult.Tables[0].Rows.Count > 0)
            {
                SlaveController slaveController = null;

                foreach (DataRow slaveItemRow in slaveResult.Tables[0].Rows)
                {
                    slaveController = new SlaveController();
                    slaveController.HostName = slaveItemRow["HostName"].ToString();
                    // The port is kept as text exactly as stored; no numeric check is made here.
                    slaveController.PortNumber = slaveItemRow["PortNumber"].ToString();
                    slaveController.ProtocolName = slaveItemRow["ProtocolName"].ToString();
                    slaveController.ServiceName = slaveItemRow["ServiceName"].ToString();

                    slaves.Add(slaveController);
                }

            }

            return slaves;
        }
        /// <summary>
        /// Returns the version of Aurora installed on the machine.
        /// </summary>
        /// <returns>Version</returns>
        public string GetVersion()
        {
            // Std is the default, which stands when there are no slaves or when every slave fails.
            string skuVersion = "Std";
            List<SlaveController> slaves = GetSlaves();
            foreach (SlaveController sc in slaves)
            {
                try
                {
                    string url = sc.GetURL();
                    // Activator.GetObject only builds a transparent proxy without contacting the
                    // server, so an unreachable slave fails at the GetSKUVersion call and lands in
                    // the catch block.
                    IVerifier proxy = (IVerifier)Activator.GetObject(typeof(IVerifier), url);
                    if (proxy != null)
                    {
                        string versionSKU = proxy.GetSKUVersion();
                        // Any SKU text that contains Pro, compared case-sensitively, gives Pro;
                        // for example "Aurora Pro" gives Pro and "Aurora" gives Std. A null reply
                        // throws on Equals and is caught as Std.
                        if (!versionSKU.Equals(string.Empty) && versionSKU.IndexOf("Pro") >= 0)
                        {
                           skuVersion= "Pro";
                        }
                        else
                        {
                            skuVersion = "Std";
                        }
                        // Stops at the first slave that replies, so later slaves are never asked.
                        break;
                    }
                }
                catch
                {
                    // The loop continues after a failure, so a later slave can still set the
                    // result to Pro.
                    skuVersion = "Std";
                }
              
            }
            return skuVersion;
        }
        #endregion
    }
}
