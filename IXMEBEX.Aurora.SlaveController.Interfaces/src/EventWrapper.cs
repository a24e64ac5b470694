/*
 * Relays the Stop, Complete and ReportsFound notifications: each handler method raises the
 * matching event with the same sender and arguments. IVerifier.AttachEvent takes an instance of
 * this class.
 */
using System;


namespace IXMEBEX.Aurora.SlaveController.Interfaces
{
    public class EventWrapper : MarshalByRefObject
    {
        public event OnStop Stop;
        public event OnComplete Complete;
        public event OnReportsFound ReportsFound;

        public void StopEventHandler(object sender, ReportEventArgs args)
        {
            // Stop must have a subscriber first; otherwise the event is null and this call throws
            // NullReferenceException.
            Stop(sender, args);
        }

        public void CompleteEventHandler(object sender, ReportEventArgs args)
        {
            Complete(sender, args);
        }

        public void ReportsFoundEventHandler(object sender, ReportEventArgs args)
        {
            ReportsFound(sender, args);
        }

        public override object InitializeLifetimeService()
        {
            // A null lease keeps the remoted wrapper from expiring.
            return null;
        }
    }
}
