/*
 * Queries a remote verification unit for its licence state and writes the answers back into the
 * passed LicenseVerificationUnit. GetVULicenceInfo first checks the host with a ping (PingHost),
 * then a one-second TCP connect to the unit's port (checkServiceConnection), then gets an
 * IVerifier remote reference. If all three succeed it copies the activation type, licence key,
 * expiry dates, unit counts and SKU into the unit and sets a readable status string. Each failed
 * check returns false with a reason in outMessage.
 */
using System;
using IXMEBEX.Licence;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.SlaveController.Interfaces;

namespace IXMEBEX.Aurora.VULicenseInfo {
    public class VULicense {

        /// <summary>
        /// Sends one ping with the default timeout and returns true only when the reply status is
        /// Success; a PingException gives false, while other exceptions reach the caller.
        /// </summary>
        public static bool PingHost(string nameOrAddress) {
            bool pingable = false;
            Ping pinger = new Ping();
            try {
                PingReply reply = pinger.Send(nameOrAddress);
                pingable = reply.Status == IPStatus.Success;
            }
            catch (PingException) {
                // Discard PingExceptions and return false;
            }
            return pingable;
        }


        /// <summary>
        /// Returns true only when a TCP connect to the host and port completes within 1000 ms; a
        /// refused connection, a timeout or any exception gives false.
        /// </summary>
        public static bool checkServiceConnection(string ipAddress, int portNo) {
            string ipAdd = ipAddress;
            int portNumber = portNo;
            int timeoutMilliseconds = 1000;
            bool retVal = false;

            try {
                TcpClient tcpClient = new TcpClient();

                // A faulted connect maps to null instead of rethrowing, so a failed connection
                // reads the same as a timeout.
                var connectTask = tcpClient.ConnectAsync(ipAdd, portNumber)
                   .ContinueWith(task => {
                       return task.IsFaulted ? null : tcpClient;
                   }, TaskContinuationOptions.ExecuteSynchronously);

                var timeoutTask = Task.Delay(timeoutMilliseconds)
                   .ContinueWith<TcpClient>(task => null,
                                            TaskContinuationOptions.ExecuteSynchronously);

                // WhenAny finishes with whichever task ends first and Unwrap exposes its TcpClient
                // result; a refusal after 50 ms yields null from the connect task, and silence
                // until 1000 ms yields null from the delay task.
                var resultTask = Task.WhenAny(connectTask, timeoutTask).Unwrap();

                resultTask.Wait();
                var resClient = resultTask.Result;

                if (resClient != null) {
                    retVal = true;
                } else {
                    retVal = false;
                }

            } catch (Exception) {
            }


            return retVal;
        }
        /// <summary>
        /// On success the fields of vu are filled in place; outMessage stays empty on that path.
        /// </summary>
        public static bool GetVULicenceInfo(ref LicenseVerificationUnit vu,
                                            out string outMessage) {
            outMessage = string.Empty;


            try {
                // If PingHost throws anything other than a PingException, the catch below swallows
                // it and the TCP check still runs.
                if (!PingHost(vu.HostIP)) {
                    outMessage = "Cannot connect to verification unit. Ping to the vu failed."  
                                 + vu.GetURL();
                    return false;
                }
            } catch (Exception) {
            }
            try {
                if (!checkServiceConnection(vu.HostIP, vu.PortNumber)) {
                    outMessage = "Slave service is not running on host : "
                                 + vu.HostIP
                                 + " Port : "
                                 + vu.PortNumber;
                    return false;
                }
            } catch (Exception) {
            }


            IVerifier fpaVerifier = null;
            fpaVerifier = (IVerifier)vu.GetRemoteReference(typeof(IVerifier));

            if (fpaVerifier == null) {
                outMessage = "Can not connect to verification unit. Faile to get vu reference "
                        + vu.GetURL();
                return false;
            }

            // Holds LIC_NOT_ACTIVATED until the verifier answers, so the switch always has a defined
            // value.
            LicenceActivationType activationType = LicenceActivationType.LIC_NOT_ACTIVATED;

            try {
                // The licence key is written straight into vu through the out argument; if this
                // call throws, the method returns false before any other field of vu is set.
                activationType = fpaVerifier.GetLastActivationInfo(out vu.LicenceKey);
            } catch (Exception) {
                outMessage = "Failed to get activation information. " + vu.GetURL();
                return false;                
            }
            // These reads are not guarded, so an exception from any of them propagates to the
            // caller with vu partly updated.
            vu.ExpireDate = fpaVerifier.GetLicenceExpireDate();
            vu.UpdatesExpireDate = fpaVerifier.GetUpdatesExpireDate();
            vu.LicAllowedVUCnt = fpaVerifier.GetLicenceAllowedVUCnt();
            vu.HardingFpaCnt = fpaVerifier.MaxAllowedHardingFPAUnits;
            vu.HardingFpa4KCnt = fpaVerifier.MaxAllowedHardingFPA4KUnits;
            vu.LicenseSku = fpaVerifier.GetSKUVersion();

            switch (activationType) {
                case LicenceActivationType.LIC_ACTIVATED: {
                        // Compares against local time, so an expiry earlier than now shows as
                        // Expired.
                        if (vu.ExpireDate < DateTime.Now) {
                            vu.LicenseStatus = "Expired " + vu.ExpireDate;
                        }
                        else {
                            vu.LicenseStatus = "Activated, expiration date " + vu.ExpireDate;
                        }

                        break;
                    }
                case LicenceActivationType.LIC_TRIAL: {

                        // The cast truncates toward zero: 2.9 days left shows 2, and an expiry 1.5
                        // days past shows -1.
                        int trialDaysTotal = (int)(vu.ExpireDate - DateTime.Now).TotalDays;
                        vu.LicenseStatus = "Trial " + trialDaysTotal + " days remain";
                        break;
                    }

                case LicenceActivationType.LIC_NOT_ACTIVATED:
                case LicenceActivationType.LIC_ACT_FAILED: {
                        vu.LicenseStatus = "Not licensed";                        
                        break;
                    }

                case LicenceActivationType.LIC_WAIT_ACT: {
                        vu.LicenseStatus = "Waiting for offline activation";                        
                        break;
                }
                case LicenceActivationType.LIC_LEASE_AVAILABLE: {
                        vu.LicenseStatus = "Licensed";
                        break;
                    }
                // Any activation value not listed above is reported as Not licensed.
                default:
                    vu.LicenseStatus = "Not licensed";
                    break;
            }

            return true;
        }

    }
}
