using System.ServiceProcess;

namespace IXMEBEX.Aurora.SlaveController
{
    /// <summary>
    /// Entry point of the slave verification service (started by the Service Control Manager, or
    /// by mono-service).
    /// </summary>
    static class Program
    {
        static void Main()
        {
            ServiceBase[] ServicesToRun = { new VerifierService() };

            ServiceBase.Run(ServicesToRun);
        }
    }
}
