/*
 * Event data holding one settable job identifier string, which the mediator fills when raising
 * ReportCreated.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace IXMEBEX.Aurora.MasterController.Mediators.CustomEventArgs
{
    public class JobEventArgs : EventArgs //EventArgs comes from system library
    {
        public string JobID { get; set; }
    }
}
