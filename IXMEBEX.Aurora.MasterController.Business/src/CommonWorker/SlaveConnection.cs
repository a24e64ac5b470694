/*
 * Keeps an in-memory registry of slave controllers, loaded from the database, and polls it on a
 * timer to try connections and count failed attempts. BeginCheck rebuilds the registry through the
 * Slaves data layer, then starts a 5-second timer; the timer's handler disables it, runs
 * checkSlaves and re-enables it. Add, Update and Remove write to the database first and then
 * adjust the dictionaries. Edits are staged in changedSlaveDictionary and moved into
 * slaveDictionary by UpdateSlaveCollection or UpdateSlaveCollectionList only once the slave is
 * idle, unreachable or past its retry limit. Both dictionaries are static, so every instance and
 * the timer handler read and replace the same collections. License and online-activation calls
 * find a slave by trimmed host name and port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using System.Runtime.Remoting;
using IXMEBEX.Aurora.MasterController.Business.Entity;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Data;
using System.Timers;
using Entity = IXMEBEX.Aurora.MasterController.Business.Entity;
using System.ServiceModel;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using System.Data;
using System.Configuration;
using System.Diagnostics;


namespace IXMEBEX.Aurora.MasterController.Business.CommonWorker
{
    /// <summary>
    /// Instances carry no state of their own: creating a new SlaveConnection does not give a fresh
    /// registry, because all slave data lives in the static dictionaries.
    /// </summary>
    public class SlaveConnection
    {

        /// <summary>
        /// For Timer
        /// </summary>
        private static System.Timers.Timer slaveTimer = null;

        /// <summary>
        /// Slaves list
        /// </summary>
        public static Dictionary<int, SlaveEntity> slaveDictionary = new Dictionary<int, SlaveEntity>();

        /// <summary>
        /// Changed Slaves list
        /// </summary>
        public static Dictionary<int, SlaveEntity> changedSlaveDictionary = new Dictionary<int, SlaveEntity>();

        /// <summary>
        /// Lazily creates the single timer with a 5000 ms interval and attaches its Elapsed and
        /// Disposed handlers once; every later read returns that same object.
        /// </summary>
        private static System.Timers.Timer SlaveTimer
        {
            get
            {
                if (slaveTimer == null)
                {
                    slaveTimer = new System.Timers.Timer();
                    slaveTimer.Interval = 5000;
                    slaveTimer.Elapsed += new ElapsedEventHandler(slaveTimer_Elapsed);
                    slaveTimer.Disposed += new EventHandler(slaveTimer_Disposed);
                }
                return slaveTimer;
            }            
        }

        /// <summary>
        /// Disposing the timer does not end polling: the handler reloads the registry from the
        /// database and starts the timer again through BeginCheck.
        /// </summary>
        private static void slaveTimer_Disposed(object sender, EventArgs e)
        {
            BeginCheck();
        }

        private static void slaveTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabling the timer for the length of the check keeps a long round of connection
            // attempts from running into the next tick; the finally block re-enables it even if
            // checkSlaves throws.
            slaveTimer.Enabled = false;
            try
            {
                checkSlaves();
            }
            finally
            {
                slaveTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Calls TryConnect on every active slave once per tick, and keeps a retry counter only for
        /// slaves flagged IsChanged. A connected changed slave has its counter reset to 0. A
        /// disconnected one has its counter incremented until it passes the configured limit, after
        /// which UpdateSlave(true) is called on it on each later tick.
        /// </summary>
        private static void checkSlaves()
        {
            // The loop runs over a copied array of the values, so changes to slaveDictionary
            // during the loop cannot invalidate the enumeration.
            SlaveEntity[] slaves = new SlaveEntity[slaveDictionary.Count];
            slaveDictionary.Values.CopyTo(slaves, 0);
            string maxTryForConn;
            foreach (SlaveEntity slave in slaves)
            {
                if (slave.IsActive)
                {
                    slave.TryConnect();

                    if (slave.IsChanged)
                    {
                        if (slave.Status != ConnectionStatus.Connected)
                        {
                            //get the max try and compare with max try limit if greater delete from as not able to connect
                            maxTryForConn = ConfigurationManager.AppSettings["MaxTryForSlaveConnection"];
                            // A missing or empty MaxTryForSlaveConnection setting falls back to a
                            // limit of 5; a non-numeric value makes int.Parse throw.
                            if (string.IsNullOrEmpty(maxTryForConn))
                            {
                                maxTryForConn = "5";
                            }

                            // Worked example with the default limit of 5: the counter rises from 0
                            // to 6 over six failed checks, and the seventh failed check finds 6 >
                            // 5 and calls UpdateSlave(true).
                            if (slave.MaxTryForSlaveConnection > int.Parse(maxTryForConn))
                            {
                                slave.UpdateSlave(true);
                            }
                            else
                            {
                                slave.MaxTryForSlaveConnection = slave.MaxTryForSlaveConnection + 1;
                            }                            
                        }
                        else
                        {
                            // A successful connection clears the count, so only consecutive
                            // failures reach the limit.
                            slave.MaxTryForSlaveConnection = 0;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Replaces both dictionaries with new, empty ones, which discards any staged edits, then
        /// refills slaveDictionary from GetSlaves. Error text from GetSlaves is ignored, and a null
        /// or empty result leaves the registry empty.
        /// </summary>
        private static void GetSlaveCollection()
        {
            changedSlaveDictionary = new Dictionary<int, SlaveEntity>();
            slaveDictionary = new Dictionary<int, SlaveEntity>();
            string errormsg = string.Empty;
            DataSet ds = (new Slaves().GetSlaves(ref errormsg));
            SlaveEntity slaveObj = null;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int index = 0; index < ds.Tables[0].Rows.Count; index++)
                {
                    slaveObj = new SlaveEntity();
                    // Text columns read with "as string" become null when the database value is
                    // DBNull.
                    slaveObj.HostName = ds.Tables[0].Rows[index]["HostName"] as string;
                    slaveObj.Id = Convert.ToInt32(ds.Tables[0].Rows[index]["Id"]);
                    slaveObj.PortNumber = Convert.ToInt32(ds.Tables[0].Rows[index]["PortNumber"]);
                    slaveObj.ProtocolName = ds.Tables[0].Rows[index]["ProtocolName"] as string;
                    slaveObj.ServiceName = ds.Tables[0].Rows[index]["ServiceName"] as string;
                    // An empty Active value, such as DBNull whose ToString is empty, is treated as
                    // inactive instead of being passed to Convert.ToBoolean.
                    if (ds.Tables[0].Rows[index]["Active"].ToString().Equals(""))
                    {
                        slaveObj.IsActive = false;
                    }
                    else
                    {
                        slaveObj.IsActive = Convert.ToBoolean(ds.Tables[0].Rows[index]["Active"]);
                    }
                    

                    slaveObj.LicenseKey = ds.Tables[0].Rows[index]["LicenseKey"] as string;

                    string activationValue = "false";
                    // A missing OnlineActivation column makes the row indexer throw; any exception
                    // here leaves the value as "false".
                    try
                    {
                        activationValue = ds.Tables[0].Rows[index]["OnlineActivation"].ToString();
                    }
                    catch (Exception)
                    {
                        activationValue = "false";
                    }

                    // Only text accepted by CommonUtility.checkStringValue reaches
                    // Convert.ToBoolean; anything else leaves online activation off.
                    if (CommonUtility.checkStringValue(activationValue))
                    {
                        slaveObj.OnlineActivation = Convert.ToBoolean(activationValue);
                    }
                    else
                    {
                        slaveObj.OnlineActivation = false;
                    }

                    // When two rows share an Id, the first one read is kept and later ones are
                    // skipped.
                    if (!slaveDictionary.ContainsKey(slaveObj.Id))
                    {
                        slaveDictionary.Add(slaveObj.Id, slaveObj);
                    }
                }
            }
        }
        
        /// <summary>
        /// The registry must be loaded before the timer starts so the first tick has slaves to
        /// check. Calling this again reloads the registry and calls Start on the same timer.
        /// </summary>
        public static void BeginCheck()
        {
            //Get The Slave Collection
            GetSlaveCollection();
            SlaveTimer.Start();            
        }

        /// <summary>
        /// Returns the list of slaves in active state
        /// </summary>
        /// <returns></returns>
        public static List<SlaveEntity> GetActiveSlavesList()
        {
            List<SlaveEntity> slaveList = new List<SlaveEntity>();
            // Returns a new list, empty when the registry is empty. The entities in it are the
            // live registry objects, so changes made to them are seen by the poller.
            if (slaveDictionary != null && slaveDictionary.Count > 0)
            {
                var tempquery = from slave in slaveDictionary where slave.Value.IsActive select slave.Value;
                slaveList = tempquery.ToList<SlaveEntity>();
            }

            return slaveList;
        }

        /// <summary>
        /// Add a slave
        /// </summary>
        /// <param name="slaveContract"></param>
        /// <returns></returns>
        public int AddSlave(SlaveContract slaveContract, ref string errormsg)
        {
            // Holds the new database Id. It stays 0 when a duplicate is found or errormsg was not
            // empty on entry.
            int result = 0;
            SlaveEntity slave = GetSalveObject(slaveContract);

            //check if ip and port already exist in changedslave dictionary
            if (changedSlaveDictionary.Count > 0)
            {
                foreach (SlaveEntity item in changedSlaveDictionary.Values)
                {
                    if (item.HostName.Trim() == slave.HostName.Trim() && item.PortNumber == slave.PortNumber)
                    {
                        errormsg = "Slave already added";
                        break;
                    }
                }
            }

            //check if ip and port already exist in slave dictionary
            if (slaveDictionary.Count > 0)
            {
                foreach (SlaveEntity item in slaveDictionary.Values)
                {
                    if (item.HostName.Trim() == slave.HostName.Trim() && item.PortNumber == slave.PortNumber)
                    {
                        errormsg = "Slave already exist";
                        break;
                    }
                }
            }

            // The insert runs only when errormsg is exactly empty, so callers must pass in an
            // empty string; a null or leftover message suppresses it.
            if (errormsg == "")
            {
                result = new Slaves().AddSlave(slave.Id, slave.ProtocolName, slave.HostName, slave.PortNumber.ToString(), slave.ServiceName, slave.IsActive, ref errormsg);

                // The entity takes the Id returned by the data layer, and only a positive Id is
                // added to the registry. Dictionary.Add throws if that Id is already present.
                slave.Id = result;

                if (result > 0)
                {
                    slaveDictionary.Add(slave.Id, slave);
                }

            }

            return result;
        }

        /// <summary>
        /// Copies a contract into a new entity, using "AuroraVerifier" when the service name is
        /// null; the connection fields are left at their defaults.
        /// </summary>
        public SlaveEntity GetSalveObject(SlaveContract slave)
        {
            SlaveEntity slaveEntity = new SlaveEntity()
            {
                HostName = slave.HostName,
                ProtocolName = slave.ProtocolName,
                ServiceName = (slave.ServiceName ==null) ? "AuroraVerifier":slave.ServiceName,
                PortNumber = slave.PortNumber,
                Id = slave.ID,
                IsActive = slave.IsActive
            };
            return slaveEntity;
        }

        /// <summary>
        /// Deletes from the database first; only on success is the in-memory slave marked deleted
        /// and changed, and UpdateSlaveCollection then tries to drop it at once. If the slave is
        /// still running jobs, it stays in the registry flagged IsDeleted until a later
        /// UpdateSlaveCollectionList pass removes it. errormsg reports that case while the method
        /// still returns true.
        /// </summary>
        public bool Remove(int slaveId, ref string errormsg)
        {
            bool result = false;
            if (new Slaves().Remove(slaveId, ref errormsg))
            {
                if (slaveDictionary.ContainsKey(slaveId))
                {
                    SlaveEntity slave = slaveDictionary[slaveId];
                    slave.IsDeleted = true;
                    slave.IsChanged = true;
                    slave.MaxTryForSlaveConnection = 0;

                    bool isUpdated = UpdateSlaveCollection(slaveId, false);
                    if (!isUpdated)
                    {
                        errormsg = "Slave is busy in job processing. The changes will be updated when slave will free";
                    }
                }
                // True whenever the database delete succeeded, even if the Id was not in the
                // registry.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Writes the edit to the database, then marks the live entity changed and stages the new
        /// entity in changedSlaveDictionary. The swap into slaveDictionary happens now through
        /// UpdateSlaveCollection if the slave is free, otherwise on a later sweep.
        /// </summary>
        public bool Update(int slaveId, SlaveContract slaveContract, ref string errormsg)
        {
            bool result = false;
            SlaveEntity slave = GetSalveObject(slaveContract);

            //check if ip and port already exist in changedslave dictionary
            if (changedSlaveDictionary.Count > 0)
            {
                foreach (SlaveEntity item in changedSlaveDictionary.Values)
                {
                    // The slaveId test skips the slave's own entry, so saving an edit with an
                    // unchanged host and port is not reported as a duplicate.
                    if (slaveId != item.Id && item.HostName.Trim() == slave.HostName.Trim() && item.PortNumber == slave.PortNumber)
                    {
                        errormsg = "Slave already added";
                        break;
                    }
                }
            }

            //check if ip and port already exist in slave dictionary
            if (slaveDictionary.Count > 0)
            {
                foreach (SlaveEntity item in slaveDictionary.Values)
                {
                    if (slaveId != item.Id && item.HostName.Trim() == slave.HostName.Trim() && item.PortNumber == slave.PortNumber)
                    {
                        errormsg = "Slave already exist";
                        break;
                    }
                }
            }

            if (errormsg == "")
            {
                if (new Slaves().Update(slaveId, slave.ProtocolName, slave.HostName, slave.PortNumber.ToString(), slave.ServiceName, slave.IsActive, ref errormsg))
                {
                    // slaveDictionary[slaveId] throws KeyNotFoundException if the Id exists in the
                    // database but not in the registry.
                    slaveDictionary[slaveId].IsChanged = true;
                    slaveDictionary[slaveId].MaxTryForSlaveConnection = 0;
                    // A second edit made before the first is applied replaces the staged entity,
                    // so only the latest edit is kept.
                    if (changedSlaveDictionary.ContainsKey(slaveId))
                    {
                        changedSlaveDictionary[slaveId] = slave;
                    }
                    else
                    {
                        changedSlaveDictionary.Add(slaveId, slave);
                    }
                    // The result is true once the database update succeeds; a busy slave only
                    // changes errormsg.
                    bool isUpdated = UpdateSlaveCollection(slaveId, false);
                    if (!isUpdated)
                    {
                        errormsg = "Slave is busy in job processing the changes will be updated when slave will free";
                    }
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike GetSlavesForGrid, returns only slaves whose Status is Connected, keyed by Id. It
        /// copies ServiceName but leaves Status unset.
        /// </summary>
        public static Dictionary<int, SlaveContract> GetSlaves(ref string errorMessage)
        {
            Dictionary<int, SlaveContract> slavesDictionary = new Dictionary<int, SlaveContract>();
            SlaveContract slaveInfo = null;
            foreach (KeyValuePair<int, SlaveEntity> slave in CommonWorker.SlaveConnection.slaveDictionary)
            {
                slaveInfo = new SlaveContract();
                slaveInfo.HostName = slave.Value.HostName;
                slaveInfo.ID = slave.Value.Id;
                slaveInfo.PortNumber = slave.Value.PortNumber;
                slaveInfo.ProtocolName = slave.Value.ProtocolName;
                slaveInfo.ServiceName = slave.Value.ServiceName;
                slaveInfo.IsChanged = slave.Value.IsChanged;
                slaveInfo.IsActive = slave.Value.IsActive;

                if (slave.Value.Status == ConnectionStatus.Connected)
                {
                    slavesDictionary.Add(slave.Key, slaveInfo);
                }
            }

            return slavesDictionary;
        }

        /// <summary>
        /// Returns every registry slave whatever its connection state, with Status given as the
        /// enum's name text. ServiceName is not copied.
        /// </summary>
        public static Dictionary<int, SlaveContract> GetSlavesForGrid(ref string errorMessage)
        {
            Dictionary<int, SlaveContract> slavesDictionary = new Dictionary<int, SlaveContract>();
            SlaveContract slaveInfo = null;
            foreach (KeyValuePair<int, SlaveEntity> slave in CommonWorker.SlaveConnection.slaveDictionary)
            {
                slaveInfo = new SlaveContract();
                slaveInfo.HostName = slave.Value.HostName;
                slaveInfo.ID = slave.Value.Id;
                slaveInfo.PortNumber = slave.Value.PortNumber;
                slaveInfo.ProtocolName = slave.Value.ProtocolName;
                slaveInfo.Status = slave.Value.Status.ToString();
                slaveInfo.IsChanged = slave.Value.IsChanged;
                slaveInfo.IsActive = slave.Value.IsActive;
                slavesDictionary.Add(slave.Key, slaveInfo);
            }

            return slavesDictionary;
        }
       
        /// <summary>
        /// Applies a staged change for one slave and reports whether anything was applied. The
        /// slave is ready when it is not connected, has no remote object, or is connected with an
        /// empty RunningJobList; isMaxTry forces readiness. A deleted slave is removed from both
        /// dictionaries; otherwise a staged entity replaces the live one. Returns false for an
        /// unknown Id, a busy slave, nothing staged, or any exception.
        /// </summary>
        public bool UpdateSlaveCollection(int slaveId, bool isMaxTry)
        {
            bool result = false;
            try
            {
                if (slaveDictionary.ContainsKey(slaveId))
                {
                    bool IsReadyToSet = false;
                    SlaveEntity slave = slaveDictionary[slaveId];

                    try
                    {
                        // Any exception while checking the job list leaves the slave not ready,
                        // unless isMaxTry overrides it.
                        if (slave.Status == ConnectionStatus.Connected && slave.RemoteSlaveObject != null)
                        {
                            if ((slave.RemoteSlaveObject.RunningJobList.Count == 0))
                            {
                                IsReadyToSet = true;
                            }
                        }
                        else
                        {
                            IsReadyToSet = true;
                        }
                    }
                    catch
                    {

                    }
                    
                    if (isMaxTry)
                    {
                        IsReadyToSet = true;
                    }
                    if (IsReadyToSet)
                    {
                        if (slave.IsDeleted)
                        {
                            slaveDictionary.Remove(slaveId);
                            if (changedSlaveDictionary.ContainsKey(slaveId))
                            {
                                changedSlaveDictionary.Remove(slaveId);
                            }
                            result = true;
                        }
                        else if (changedSlaveDictionary.ContainsKey(slaveId))
                        {
                            // The staged entity goes in with a fresh state. Its remote object is
                            // cleared and its flags reset, so it holds no connection from before,
                            // and an inactive one is forced to Disconnected. The old live entity
                            // is dropped from the registry.
                            SlaveEntity changedSlave = changedSlaveDictionary[slaveId];

                            changedSlave.RemoteSlaveObject = null;
                            changedSlave.IsChanged = false;
                            changedSlave.IsDeleted = false;
                            if (!changedSlave.IsActive)
                            {
                                changedSlave.Status = ConnectionStatus.Disconnected;
                            }
                            slaveDictionary[slaveId] = changedSlave;
                            changedSlaveDictionary.Remove(slaveId);
                            result = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Sweep that applies staged deletes and edits across all slaves. Unlike
        /// UpdateSlaveCollection, a slave that is not connected or has no remote object counts as
        /// ready only after its retry counter passes the configured limit. An inactive staged
        /// entity keeps whatever Status it was staged with. Errors in the readiness check are
        /// swallowed per slave, and any other error ends the pass silently.
        /// </summary>
        public void UpdateSlaveCollectionList()
        {
            try
            {
                // A copied array lets entries be removed or replaced in slaveDictionary inside the
                // loop.
                SlaveEntity[] items = new SlaveEntity[slaveDictionary.Count];
                slaveDictionary.Values.CopyTo(items, 0);
                bool IsReadyToSet = false;
                string maxTryForConn;
                foreach (SlaveEntity slave in items)
                {
                    // Reset for each slave so that readiness found for one slave does not carry
                    // over to the next.
                    IsReadyToSet = false;
                    try
                    {
                        if (slave.Status == ConnectionStatus.Connected && slave.RemoteSlaveObject != null)
                        {
                            if ((slave.RemoteSlaveObject.RunningJobList.Count == 0))
                            {
                                IsReadyToSet = true;
                            }
                        }
                        else
                        {
                            //get the max try and compare with max try limit if greater delete from as not able to connect
                            maxTryForConn = ConfigurationManager.AppSettings["MaxTryForSlaveConnection"];
                            if (string.IsNullOrEmpty(maxTryForConn))
                            {
                                maxTryForConn = "5";
                            }

                            // With the default limit of 5, a counter of 6 or more makes an
                            // unreachable slave ready.
                            if (slave.MaxTryForSlaveConnection > int.Parse(maxTryForConn))
                            {
                                IsReadyToSet = true;
                            }
                        }
                    }
                    catch
                    {

                    }

                    if (IsReadyToSet)
                    {
                        if (slave.IsDeleted)
                        {
                            slaveDictionary.Remove(slave.Id);
                            if (changedSlaveDictionary.ContainsKey(slave.Id))
                            {
                                changedSlaveDictionary.Remove(slave.Id);
                            }
                        }
                        else if (changedSlaveDictionary.ContainsKey(slave.Id))
                        {
                            // Same swap as in UpdateSlaveCollection, minus the forced Disconnected
                            // status for inactive slaves.
                            SlaveEntity cslave = changedSlaveDictionary[slave.Id];

                            cslave.RemoteSlaveObject = null;
                            cslave.IsChanged = false;
                            cslave.IsDeleted = false;
                            slaveDictionary[slave.Id] = cslave;
                            changedSlaveDictionary.Remove(slave.Id);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// set the license key of a salve.
        /// </summary>
        /// <param name="hostIP"></param>
        /// <param name="portNo"></param>
        /// <param name="licenseKey"></param>
        /// <returns></returns>
        public bool UpdateLicenseKey(string hostIP, int portNo, string licenseKey, ref string errorMessage)
        {
            bool result = false;
            // Looks the slave up in slaveDictionary only. When nothing matches, the method returns
            // false and leaves errorMessage untouched; otherwise it returns the result of the
            // database update.
            SlaveEntity slaveObj = GetSlave(hostIP, portNo);

            if (slaveObj != null)
            {
                result = new Slaves().UpdateLicenseKey(slaveObj.Id, licenseKey, ref errorMessage);

                if (result)
                {
                    // The in-memory copies change only after the database write succeeds.
                    UpdateLicenseKeyInDictionary(hostIP, portNo, licenseKey);
                }

            }

            return result;
        }

        /// <summary>
        /// Update the license key in the slave dictionary
        /// </summary>
        /// <param name="hostIP"></param>
        /// <param name="portNo"></param>
        /// <param name="licenseKey"></param>
        private void UpdateLicenseKeyInDictionary(string hostIP, int portNo, string licenseKey)
        {
            // Updates the first matching live slave and every matching staged entity, so a staged
            // edit applied later still carries the new key. Exceptions are written to the event
            // log rather than thrown.
            try
            {
                //check if ip and port already exist in slave dictionary
                if (slaveDictionary.Count > 0)
                {
                    foreach (SlaveEntity item in slaveDictionary.Values)
                    {
                        if (item.HostName.Trim() == hostIP.Trim() && item.PortNumber == portNo)
                        {
                            item.LicenseKey = licenseKey;
                            break;
                        }
                    }
                }

                //check if ip and port already exist in changedslave dictionary
                if (changedSlaveDictionary.Count > 0)
                {
                    foreach (SlaveEntity item in changedSlaveDictionary.Values)
                    {
                        if (item.HostName.Trim() == hostIP.Trim() && item.PortNumber == portNo)
                        {
                            item.LicenseKey = licenseKey;
                        }
                    }
                }
                

            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Failed to update the license key in dictionary " + ex.ToString(), "Slave Verifier", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }
        

        /// <summary>
        /// Get the slave object
        /// </summary>
        /// <param name="hostIP"></param>
        /// <param name="portNo"></param>
        /// <returns></returns>
        public SlaveEntity GetSlave(string hostIP, int portNo)
        {
            // Returns the first live slave whose trimmed host name equals the trimmed hostIP and
            // whose port matches, or null. Staged edits are not searched, and a null hostIP or
            // HostName throws.
            SlaveEntity slaveentity = null;
            //check if ip and port already exist in slave dictionary
            if (slaveDictionary.Count > 0)
            {
                foreach (SlaveEntity item in slaveDictionary.Values)
                {
                    if (item.HostName.Trim() == hostIP.Trim() && item.PortNumber == portNo)
                    {
                        slaveentity = item;
                        break;
                    }
                }
            }
            return slaveentity;
        }


        /// <summary>
        /// To update the online activation status for a slave.
        /// </summary>
        /// <param name="hostIP"></param>
        /// <param name="portNo"></param>
        /// <param name="onlineActivation"></param>
        /// <returns></returns>
        public bool UpdateOnlineActivation(string hostIP, int portNo, bool onlineActivation, ref string errorMessage)
        {
            bool result = false;
            // Order is database first, then the remote object through SetOnlineActivationEnabled,
            // then the dictionaries.
            SlaveEntity slaveObj = GetSlave(hostIP, portNo);

            if (slaveObj != null)
            {
                try
                {
                    result = new Slaves().UpdateOnlineActivation(slaveObj.Id, onlineActivation, ref errorMessage);

                    if (result)
                    {
                        // If RemoteSlaveObject is null, this call throws after the database write.
                        // The exception is logged, the dictionaries are left unchanged, and true
                        // is still returned.
                        slaveObj.RemoteSlaveObject.SetOnlineActivationEnabled(onlineActivation);
                        UpdateOnlineActivationInDictionary(hostIP, portNo, onlineActivation);
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("Updating online activation failed " + ex.ToString(), "Slave Verifier", EventLogEntryType.Error, Resource.EventViewerFolder);
                }

            }

            return result;
        }

        /// <summary>
        /// Same pattern as UpdateLicenseKeyInDictionary: it updates the first live match and every
        /// staged match, and logs any failure.
        /// </summary>
        private void UpdateOnlineActivationInDictionary(string hostIP, int portNo, bool onlineActivation)
        {
            try
            {
                //check if ip and port already exist in slave dictionary
                if (slaveDictionary.Count > 0)
                {
                    foreach (SlaveEntity item in slaveDictionary.Values)
                    {
                        if (item.HostName.Trim() == hostIP.Trim() && item.PortNumber == portNo)
                        {
                            item.OnlineActivation = onlineActivation;
                            break;
                        }
                    }
                }

                //check if ip and port already exist in changedslave dictionary
                if (changedSlaveDictionary.Count > 0)
                {
                    foreach (SlaveEntity item in changedSlaveDictionary.Values)
                    {
                        if (item.HostName.Trim() == hostIP.Trim() && item.PortNumber == portNo)
                        {
                            item.OnlineActivation = onlineActivation;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Failed to update the online activation status in dictionary " + ex.ToString(), "Slave Verifier", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// to get the license information 
        /// </summary>
        /// <param name="hostIP"></param>
        /// <param name="portNo"></param>
        /// <param name="errorMessage"></param>
        /// <param name="licenseKey"></param>
        /// <param name="onlineActivation"></param>
        /// <returns></returns>
        public bool GetLicenseInfo(string hostIP, int portNo, ref string errorMessage, out string licenseKey, out bool onlineActivation)
        {
            // Reads the key and activation flag from the database, not from the dictionaries; the
            // registry is used only to find the slave's Id. The outputs stay empty and false, and
            // the result false, when the slave is unknown, no row comes back, or an exception is
            // logged.
            bool result = false;
            licenseKey = string.Empty;
            onlineActivation = false;

            SlaveEntity slaveObj = GetSlave(hostIP, portNo);

            if (slaveObj != null)
            {

                try
                {
                    DataSet ds = (new Slaves()).GetLicenseInfo(slaveObj.Id, ref errorMessage);                    

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // A DBNull key becomes null here, replacing the empty default.
                        licenseKey = ds.Tables[0].Rows[0]["LicenseKey"] as string;

                        string activationValue = "false";
                        // A missing OnlineActivation column falls back to false, as in
                        // GetSlaveCollection.
                        try
                        {
                            activationValue = ds.Tables[0].Rows[0]["OnlineActivation"].ToString();
                        }
                        catch (Exception)
                        {
                            activationValue = "false";
                        }

                        if (CommonUtility.checkStringValue(activationValue))
                        {
                            onlineActivation = Convert.ToBoolean(activationValue);
                        }
                        else
                        {
                            onlineActivation = false;
                        }
                        // True as soon as a row was found, whatever its values.
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("Failed to read license online activation details " + ex.ToString(), "Slave Verifier", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }

            return result;
        }


    }
}
