/*
 * Combinable shutdown options; LogOff is zero, so it means no other bit is set.
 */
using System;

namespace IXMEBEX.Aurora.SetupWizard
{
    [Flags]
    public enum ShutdownMethod
    {
        LogOff = 0,
        ShutDown = 1,
        Reboot = 2,
        Force = 4,
        PowerOff = 8,
        ForceIfHung = 16
    }
}
