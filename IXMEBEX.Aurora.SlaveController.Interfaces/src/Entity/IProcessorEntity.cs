/*
 * Contract for a slave processor's identity, busy flag, load and status, all but the flag held as
 * strings; ProcessorEntity implements it.
 */
namespace IXMEBEX.Aurora.SlaveController.Interfaces.Entity
{
    /// <summary>
    /// Describes a processor of a slave machine
    /// </summary>
    public interface IProcessorEntity
    {
        string ProcessorId
        {
            get;
            set;
        }

        /// <summary>
        /// Load is text, so callers must parse it before comparing loads numerically.
        /// </summary>
        string LoadPercentage
        {
            get;
            set;
        }

        bool IsBusy
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        string DeviceId
        {
            get;
            set;
        }

        string Status
        {
            get;
            set;
        }
    }
}
