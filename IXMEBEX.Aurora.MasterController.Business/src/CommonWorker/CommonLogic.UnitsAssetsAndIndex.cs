using System.Collections.Generic;
using IXMEBEX.Aurora.MasterController.Business.Entity;
using IXMEBEX.Aurora.MasterController.Business.ResultAnalyticsWorker;
using IXMEBEX.Aurora.SlaveController.Interfaces;

namespace IXMEBEX.Aurora.MasterController.Business.CommonWorker
{
    /// <summary>
    /// The common logic that needs the connected units, the IMF asset cache or the result
    /// analytics index.
    /// </summary>
    public partial class CommonLogic
    {
        /// <summary>
        /// The processors of the connected units; every unit here is a standalone one (no unit
        /// reports itself as part of a VDAS), so vdasProcessorCount stays as it is.
        /// </summary>
        public void GetProcessors(ref int vdasProcessorCount, ref int standaloneProcessorCount)
        {
            foreach (SlaveEntity slave in new List<SlaveEntity>(SlaveConnection.slaveDictionary.Values))
            {
                if (slave.Status == ConnectionStatus.Connected && slave.Procesors != null)
                {
                    standaloneProcessorCount += slave.Procesors.Count;
                }
            }
        }

        /// <summary>
        /// The IMF asset details XML for an IMF package file (see AssetDetailsLogic).
        /// </summary>
        public int LoadAndGetAssetDetailsXml(string imfFileName, out string imfDatabaseXmlData)
        {
            return AssetDetailsWorker.AssetDetailsLogic.Instance.LoadAndGetAssetDetailsXml(imfFileName, out imfDatabaseXmlData);
        }

        /// <summary>
        /// Removes a job's reports from the result analytics index.
        /// </summary>
        public bool DeleteReportIndexUsingJobId(string jobId)
        {
            return ResultAnalyticsLogic.GetInstance().DeleteReportIndexUsingJobId(jobId);
        }
    }
}
