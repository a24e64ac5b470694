using System;
using IXMEBEX.Aurora.Shared.Properties;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Verification Unit between verifier and master controller/gui
    /// </summary>
    public class LicenseVerificationUnit
    {
        /// <summary>
        /// Connection protocol for the verifier
        /// </summary>
        public string Protocol;

        /// <summary>
        /// Host IP of the verifier
        /// </summary>
        public string HostIP;

        /// <summary>
        /// Port number of the verifier
        /// </summary>
        public int PortNumber;

        /// <summary>
        /// Service name of th verifier
        /// </summary>
        public string ServiceName;

        /// <summary>
        /// Alpha numeric licence information given to the client
        /// </summary>
        public string LicenceKey;

        /// <summary>
        /// Represents how many licences are allowed to run at a time
        /// </summary>
        public int LicAllowedVUCnt;

        /// <summary>
        /// Represents the license expiration date
        /// </summary>
        public DateTime ExpireDate;

        /// <summary>
        /// Represents the license updates expiration date
        /// </summary>
        public DateTime UpdatesExpireDate;

        /// <summary>
        /// Represents the license status
        /// </summary>
        public string LicenseStatus;

        /// <summary>
        /// Represents the test count under hardware acceleration
        /// </summary>
        public int HardingFpaCnt;

        /// <summary>
        /// Represents the test count for 4K under hardware acceleration
        /// </summary>
        public int HardingFpa4KCnt;

        /// <summary>
        /// Represents the License sku under hardware acceleration
        /// </summary>
        public string LicenseSku;

        public LicenseVerificationUnit()
        {
            this.Protocol = "TCP";
            this.HostIP = "127.0.0.1";
            this.PortNumber = 9002;
            this.ServiceName = Resource.VerifierServiceType;
            this.LicenceKey = string.Empty;
            this.LicAllowedVUCnt = 0;
            // ExpireDate starts at the moment of construction, while UpdatesExpireDate starts at
            // DateTime.MinValue.
            this.ExpireDate = DateTime.Now;
            this.UpdatesExpireDate = DateTime.MinValue;
            this.LicenseStatus = string.Empty;
            this.HardingFpaCnt = 0;
            this.HardingFpa4KCnt = 0;
            this.LicenseSku = string.Empty;
        }

        /// <summary>
        /// Get URL for connecting to verifier remotely
        /// </summary>
        /// <returns>URL string</returns>
        public string GetURL()
        {
            // Protocol becomes the URL scheme unchanged, so its spelling and case go straight into
            // the URL.
            string url = string.Format("{0}://{1}:{2}/{3}", this.Protocol, this.HostIP, this.PortNumber, this.ServiceName);
            return url;
        }

        /// <summary>
        /// Get the reference of the remote licence verifier
        /// </summary>
        /// <param name="type">remote object type</param>
        /// <returns>remote object reference</returns>
        public object GetRemoteReference(Type type)
        {
            object remObject = null;
            // Any failure here is swallowed and null is returned instead, so callers must treat
            // null as failure. Activator.GetObject builds a remoting proxy without contacting the
            // host, so an unreachable verifier usually shows up on the first call through the
            // proxy, not here.
            try
            {
                remObject = Activator.GetObject(type, this.GetURL());
            }
            catch
            {
                remObject = null;
            }

            return remObject;
        }
    }
}
