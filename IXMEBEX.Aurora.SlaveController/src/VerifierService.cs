using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.ServiceProcess;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.SlaveController.Reports.Properties;

namespace IXMEBEX.Aurora.SlaveController
{
    /// <summary>
    /// The slave verification service: on start it listens with .NET remoting TCP on the
    /// configured port and address and publishes one Verifier under the name the callers use
    /// (AuroraVerifier); on stop it stops the engines still running and closes the channel.
    /// </summary>
    public class VerifierService : ServiceBase
    {
        private TcpChannel channel;
        private Verifier verifier;

        public VerifierService()
        {
            ServiceName = Resource.ServiceName;
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                EventLogger.WriteToEventLog("Slave Verification Service Start", Resource.EventSource, EventLogEntryType.Information, Resource.EventViewerFolder);

                // Published before the channel opens, so whoever finds the port open finds the unit.
                verifier = new Verifier();
                RemotingServices.Marshal(verifier, IXMEBEX.Aurora.Shared.Properties.Resource.VerifierServiceType);

                // Full type filter, as on the master's side, so MarshalByRef objects (EventWrapper,
                // JobsInProcess, ProcessorEntity) pass both ways.
                BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
                IDictionary properties = new Hashtable();
                properties["port"] = ConfigurationManager.AppSettings["Port"];
                properties["bindTo"] = ConfigurationManager.AppSettings["BindTo"];
                channel = new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider);
                ChannelServices.RegisterChannel(channel, false);

                EventLogger.WriteToEventLog("Slave Verification Service listens on " + properties["bindTo"] + ":" + properties["port"], Resource.EventSource, EventLogEntryType.Information, Resource.EventViewerFolder);
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.ToString(), Resource.EventSource, EventLogEntryType.Error, Resource.EventViewerFolder);
                Stop();
            }
        }

        protected override void OnStop()
        {
            if (verifier != null)
            {
                foreach (string jobId in verifier.RunningJobList.Keys)
                {
                    verifier.RemoveJob(jobId, false);
                }
                RemotingServices.Disconnect(verifier);
            }
            if (channel != null)
            {
                ChannelServices.UnregisterChannel(channel);
            }
            EventLogger.WriteToEventLog("Slave Verification Service Stopped", Resource.EventSource, EventLogEntryType.Information, Resource.EventViewerFolder);
        }
    }
}
