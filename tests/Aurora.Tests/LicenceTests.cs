/*
 * Checks how the licence engine from LicenseFactory behaves on a machine with no activation. It
 * covers status, validity, activation and deactivation attempts, feature values and floating
 * licence leases. The tests share one instance, and FixedLicence re-initialises it without a
 * licence server before each use. The floating test restores it the same way in finally. Each test
 * gets its own temporary folder for key and request files, deleted in Dispose. FreePort supplies a
 * loopback port with nothing listening, for a licence server and a verification unit that do not
 * answer.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.VULicenseInfo;
using IXMEBEX.Licence;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The licence of this machine, as the verification unit reads it through LicenseFactory.
    /// One class, so the tests of the one CommonLicence instance run one after the other; in the
    /// collection of SharedTests, whose edition test must see ProductInfo's first look-up finished.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// Only the key's well-formed shape matters to these tests; activation with it must still
        /// be refused.
        /// </summary>
        private const string WellFormedKey = "ABCD-EFGH-JKLM-NPQR-STUV-WXYZ-2345";
        /// <summary>
        /// A new GUID for every test instance keeps runs from sharing a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "aurora-licence-" + Guid.NewGuid().ToString("N"));

        public LicenceTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static ILicense FixedLicence()
        {
            // LicenseFactory.Instance is shared by every test. Initialising it with false and no
            // server sets it up without the floating set-up used further down.
            ILicense licence = LicenseFactory.Instance;
            licence.InitLicenceEngine(false, null, null);
            return licence;
        }

        /// <summary>
        /// Port 0 lets the OS choose a free port. Stopping the listener frees it again, so nothing
        /// listens on the returned number.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void ThisMachineIsNotActivated()
        {
            ILicense licence = FixedLicence();
            string key;

            Assert.IsType<CommonLicence>(licence);
            // An unactivated machine reports LIC_NOT_ACTIVATED and hands back an empty key.
            Assert.Equal(LicenceActivationType.LIC_NOT_ACTIVATED, licence.GetLicInfo(out key));
            Assert.Equal("", key);
        }

        [Fact]
        public void TheLicenceIsNotValid()
        {
            string message;

            Assert.False(FixedLicence().IsValidLicence(out message));
        }

        [Fact]
        public void ActivationWithAWellFormedKeyIsRefused()
        {
            ILicense licence = FixedLicence();
            string message, key;

            // A refused activation must leave the status unchanged.
            Assert.Equal(LicenceActivationType.LIC_ACT_FAILED, licence.Activate(WellFormedKey, out message));
            Assert.Equal("Invalid key", message);
            Assert.Equal(LicenceActivationType.LIC_NOT_ACTIVATED, licence.GetLicInfo(out key));
        }

        [Fact]
        public void ActivationWithAKeyFileIsRefused()
        {
            ILicense licence = FixedLicence();
            string file = Path.Combine(folder, "activation.xml");
            // A file path is passed where a key would go. The activation must refuse it with a
            // non-empty message.
            File.WriteAllText(file, "<activation/>");
            string message, key;

            Assert.Equal(LicenceActivationType.LIC_ACT_FAILED, licence.Activate(file, out message));
            Assert.NotEmpty(message);
            Assert.Equal(LicenceActivationType.LIC_NOT_ACTIVATED, licence.GetLicInfo(out key));
        }

        [Fact]
        public void FeaturesOfAnUnlicensedMachineAreOffOrZero()
        {
            ILicense licence = FixedLicence();
            string message, value;
            // expires starts at the current time, so the check below proves GetExpireDate
            // overwrote it with the fixed early date.
            DateTime expires = DateTime.Now;

            Assert.False(licence.GetExpireDate(ref expires, out message));
            Assert.Equal(new DateTime(1900, 1, 1), expires);
            Assert.Equal(new DateTime(1900, 1, 1), licence.GetUpdateExpireDate(out message));
            // Feature look-ups fail with the message Not Activated. Counts are 0, text features
            // are empty and flags are false.
            Assert.False(licence.GetFeature("VU Count", out value, out message));
            Assert.Equal("Not Activated", message);
            Assert.Equal(0, licence.GetVUCount(out message));
            Assert.Equal(0, licence.GetHardingFPAUnitsCount());
            Assert.Equal(0, licence.GetHardingFPA4KUnitsCount());
            Assert.Equal("", licence.GetStdDolbyEProcessing(out message));
            Assert.Equal("", licence.GetStdMetaglueProcessing(out message));
            Assert.Equal("", licence.GetVUSKU(out message));
            Assert.False(licence.GetAS10Enabled(out message));
            Assert.False(licence.GetCanopusEnabled(out message));
            Assert.False(licence.GetJ2KGPUEnabled(out message));
            Assert.False(licence.GetHEVCEnabled(out message));
            Assert.False(licence.GetResultComparisonEnabled(out message));
            Assert.False(licence.GetDolbyEnabled(out message));
            // These three counts are unsigned, hence the 0u literals.
            Assert.Equal(0u, licence.GetAutoFixCorrectionCount(out message));
            Assert.Equal(0u, licence.GetPVQCount(out message));
            Assert.Equal(0u, licence.GetTekMOSCount(out message));
        }

        [Fact]
        public void TheUserTrialSettingGivesNoTrial()
        {
            // The app setting is changed at run time and confirmed through ConfigurationManager,
            // then reset with null in finally.
            TestDatabase.SetAppSetting("UserTrialRequired", "true");
            Assert.Equal("true", ConfigurationManager.AppSettings["UserTrialRequired"]);
            try
            {
                ILicense licence = FixedLicence();
                string message, key;

                Assert.Equal(LicenceActivationType.LIC_NOT_ACTIVATED, licence.GetLicInfo(out key));
                Assert.False(licence.IsValidLicence(out message));
                Assert.Equal(0, licence.GetVUCount(out message));
                Assert.Equal("", licence.GetVUSKU(out message));
            }
            finally
            {
                TestDatabase.SetAppSetting("UserTrialRequired", null);
            }
        }

        [Fact]
        public void ATrialExtensionIsRefused()
        {
            ILicense licence = FixedLicence();
            string message, key;

            // The literal TRIAL-EXTENSION is refused and leaves the status unchanged.
            Assert.Equal(LicenceActivationType.LIC_ACT_FAILED, licence.Activate("TRIAL-EXTENSION", out message));
            Assert.NotEmpty(message);
            Assert.Equal(LicenceActivationType.LIC_NOT_ACTIVATED, licence.GetLicInfo(out key));
        }

        [Fact]
        public void OfflineActivationRequestAndDeactivationAreRefused()
        {
            ILicense licence = FixedLicence();
            string request = Path.Combine(folder, "request.xml");
            string message;

            // A refused key must not create the request file.
            Assert.False(licence.GetActivationRequest(WellFormedKey, request, out message));
            Assert.Equal("Licence Key is not valid.", message);
            Assert.False(File.Exists(request));
            // Deactivation is refused whether true or false is passed.
            Assert.False(licence.DeactivateLicence(true, out message));
            Assert.NotEmpty(message);
            Assert.False(licence.DeactivateLicence(false, out message));
        }

        [Fact]
        public void AFloatingLicenceWithoutALeaseIsNotValid()
        {
            ILicense licence = LicenseFactory.Instance;
            // Floating mode points at a port with nothing listening, so no lease can be obtained.
            // The status is then LIC_LEASE_EXPIRED, not LIC_NOT_ACTIVATED.
            licence.InitLicenceEngine(true, "127.0.0.1", FreePort().ToString());
            try
            {
                string message, value, key;

                Assert.Equal(LicenceActivationType.LIC_LEASE_EXPIRED, licence.GetLicInfo(out key));
                Assert.False(licence.IsValidLicence(out message));
                Assert.False(licence.GetFeature("VU Count", out value, out message));
                Assert.Equal("No floating licence lease", message);
                Assert.Equal(0, licence.GetVUCount(out message));
                Assert.False(licence.ReleaseFloatingLicense(out message));
            }
            finally
            {
                // Putting the shared instance back without a server keeps the other tests from
                // running in floating mode.
                FixedLicence();
            }
        }

        [Fact]
        public void AUnitThatDoesNotAnswerIsReportedAsNotRunning()
        {
            var unit = new LicenseVerificationUnit();
            // Only the port is set. The host keeps the unit's default, which appears in the
            // expected message.
            unit.PortNumber = FreePort();
            string message;

            // GetVULicenceInfo takes the unit by ref and returns false when nothing answers, and
            // LicenseStatus stays empty.
            Assert.False(VULicense.GetVULicenceInfo(ref unit, out message));
            Assert.Equal("Slave service is not running on host : 127.0.0.1 Port : " + unit.PortNumber, message);
            Assert.Equal("", unit.LicenseStatus);
        }
    }
}
