#region Using Directives

using System.ServiceProcess;
using IXMEBEX.Aurora.MasterController.Services.Properties;

#endregion

/// <summary>
/// The program entry point - which is inside a "namespace", a way of grouping
/// similar classes into container-like things for easier programming.  All classes, including
/// "static classes" must be within a namespace.
/// </summary>
namespace IXMEBEX.Aurora.MasterController.Services
{
    /// <summary>
    /// A "static class" contains nothing but static (ie: items that don't require an instance)
    /// members: methods, fields, constants, and so on.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Main method - the mandatory program entry point for all normal .NET
        /// compiled programs (ie: executables)
        /// </summary>
        static void Main()
        {
            // ServiceBase.Run blocks until the service stops. It works only when the Service
            // Control Manager starts the process; run directly, nothing is hosted.
            ServiceBase[] ServicesToRun = { new ControllerService() };

            ServiceBase.Run(ServicesToRun);
        }
    } /// End class
} /// End namespace
