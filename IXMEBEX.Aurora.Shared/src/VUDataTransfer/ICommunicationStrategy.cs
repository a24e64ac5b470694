using System.Collections.Generic;
using System.Linq;

namespace IXMEBEX.Aurora.Shared.VUDataTransfer
{
    /// <summary>
    /// This interface defines the contract for the communication
    /// strategy used by the VUDataTransferComponent.
    /// </summary>
    public interface ICommunicationStrategy
    {
        /// <summary>
        /// Read the job from the selected strategy.
        /// </summary>
        /// <param name="jobid">
        /// ID of the job to be read/written/deleted.
        /// </param>
        /// <returns>
        /// List of strings containing the jobdetails
        /// of the specified job at each position:
        /// 1st - stream path
        /// 2nd - protocol
        /// 3rd - url of host
        /// 4th - nis registered
        /// 5th - host name
        /// 6th - enable progress
        /// 7th - job details
        /// </returns>
        string[] Read(string jobid);

        /// <summary>
        /// Write the job to the selected strategy.
        /// </summary>
        /// <param name="jobid">
        /// ID of the job to be read/written/deleted.
        /// </param>
        /// <param name="jobDetails">
        /// The array of strings that contains the job details.
        /// Each position in the array should contain:
        /// 1st - stream path
        /// 2nd - protocol
        /// 3rd - url of host
        /// 4th - nis registered
        /// 5th - host name
        /// 6th - enable progress
        /// 7th - job details
        /// </param>
        /// <returns>
        /// true if all writes were done.
        /// false otherwise.
        /// </returns>
        bool Write(string jobid, string[] jobDetails);

        /// <summary>
        /// Delete the specified job from the selected
        /// strategy.
        /// </summary>
        /// <param name="jobId">
        /// ID of the job to be read/written/deleted.
        /// </param>
        /// <returns>
        /// true if all deletes were done.
        /// false otherwise.
        /// </returns>
        bool Delete(string jobId);
    }
}
