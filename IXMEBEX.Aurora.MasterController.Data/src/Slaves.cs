using System;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data
{
    /// <summary>
    /// The verification units (slaves) the master hands jobs to. Errors are returned through
    /// errorMessage.
    /// </summary>
    public class Slaves
    {
        /// <summary>
        /// Every unit (stored procedure GetSlaves): Id, HostName, PortNumber, ProtocolName,
        /// ServiceName, Active, LicenseKey, OnlineActivation. Null on error.
        /// </summary>
        public DataSet GetSlaves(ref string errorMessage)
        {
            try
            {
                return SqlHelper.ExecuteDataSet(SqlHelper.ConnectionString, CommandType.StoredProcedure, "GetSlaves");
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Adds a unit and returns its new Id (0 on error). The id argument is not used: the
        /// database numbers the units.
        /// </summary>
        public int AddSlave(int id, string protocolName, string hostName, string portNumber, string serviceName, bool isActive, ref string errorMessage)
        {
            try
            {
                object newId = SqlHelper.ExecuteScalar(
                    "INSERT INTO tbl_Slave (ProtocolName, HostName, PortNumber, ServiceName, Active) VALUES (@protocolName, @hostName, @portNumber, @serviceName, @isActive); SELECT LAST_INSERT_ID()",
                    SqlHelper.P("@protocolName", protocolName), SqlHelper.P("@hostName", hostName),
                    SqlHelper.P("@portNumber", portNumber), SqlHelper.P("@serviceName", serviceName),
                    SqlHelper.P("@isActive", isActive));
                return Convert.ToInt32(newId);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Removes the unit.
        /// </summary>
        public bool Remove(int slaveId, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_Slave WHERE Id = @id", ref errorMessage, SqlHelper.P("@id", slaveId));
        }

        /// <summary>
        /// Changes the unit's address and active flag.
        /// </summary>
        public bool Update(int slaveId, string protocolName, string hostName, string portNumber, string serviceName, bool isActive, ref string errorMessage)
        {
            return SqlHelper.TryExecute("UPDATE tbl_Slave SET ProtocolName = @protocolName, HostName = @hostName, PortNumber = @portNumber, ServiceName = @serviceName, Active = @isActive WHERE Id = @id",
                ref errorMessage, SqlHelper.P("@protocolName", protocolName), SqlHelper.P("@hostName", hostName),
                SqlHelper.P("@portNumber", portNumber), SqlHelper.P("@serviceName", serviceName),
                SqlHelper.P("@isActive", isActive), SqlHelper.P("@id", slaveId));
        }

        /// <summary>
        /// Stores the unit's licence key.
        /// </summary>
        public bool UpdateLicenseKey(int slaveId, string licenseKey, ref string errorMessage)
        {
            return SqlHelper.TryExecute("UPDATE tbl_Slave SET LicenseKey = @licenseKey WHERE Id = @id", ref errorMessage,
                SqlHelper.P("@licenseKey", licenseKey), SqlHelper.P("@id", slaveId));
        }

        /// <summary>
        /// Stores whether the unit's licence is activated online.
        /// </summary>
        public bool UpdateOnlineActivation(int slaveId, bool onlineActivation, ref string errorMessage)
        {
            return SqlHelper.TryExecute("UPDATE tbl_Slave SET OnlineActivation = @onlineActivation WHERE Id = @id", ref errorMessage,
                SqlHelper.P("@onlineActivation", onlineActivation), SqlHelper.P("@id", slaveId));
        }

        /// <summary>
        /// The unit's LicenseKey and OnlineActivation. Null on error.
        /// </summary>
        public DataSet GetLicenseInfo(int slaveId, ref string errorMessage)
        {
            try
            {
                return SqlHelper.ExecuteDataSet("SELECT LicenseKey, OnlineActivation FROM tbl_Slave WHERE Id = @id", SqlHelper.P("@id", slaveId));
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }
    }
}
