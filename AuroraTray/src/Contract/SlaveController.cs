namespace AuroraTray.Contract
{
    /// <summary>
    /// One verification unit of GetSlaves: where its remoting service listens.
    /// </summary>
    public class SlaveController
    {
        public string HostName { get; set; }

        public string PortNumber { get; set; }

        public string ProtocolName { get; set; }

        public string ServiceName { get; set; }

        /// <summary>
        /// The unit's remoting address, e.g. tcp://127.0.0.1:9002/AuroraVerifier.
        /// </summary>
        public string GetURL()
        {
            return string.Format("{0}://{1}:{2}/{3}", ProtocolName, HostName, PortNumber, ServiceName);
        }
    }
}
