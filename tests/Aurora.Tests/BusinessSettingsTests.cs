using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.CustomResourceWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.MultiLanguagueUIWorker;
using MySqlConnector;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// 017 master settings, custom resources and UI texts, as 018's services call them.
    /// </summary>
    public class BusinessSettingsTests
    {
        public BusinessSettingsTests()
        {
            TestDatabase.Use();
        }

        [Fact]
        public void PathQuarantineAndOutputSettingsAreSavedAndReadBack()
        {
            Assert.True(CommonLogic.Instance.SetServerFileSelectorDefaultLocation("/srv/media"));
            Assert.Equal("/srv/media", CommonLogic.Instance.GetServerFileSelectorDefaultLocation());

            string location;
            Assert.True(CommonLogic.Instance.SetQuarantineLocation(true, "/srv/quarantine"));
            Assert.True(CommonLogic.Instance.GetQuarantineLocation(out location));
            Assert.Equal("/srv/quarantine", location);
            Assert.True(CommonLogic.Instance.SetQuarantineLocation(false, string.Empty));
            Assert.False(CommonLogic.Instance.GetQuarantineLocation(out location));

            Assert.True(CommonLogic.Instance.SaveXMLOutputCompatibilityInfo(true, "/srv/reports", false, "2", "/srv/ixtavik",
                true, false, "/srv/dolby", false, "/srv/pse", "{JobId}", true, "/srv/pdf", "{JobId}_{FileName}"));
            Dictionary<string, string> output = CommonLogic.Instance.GetXMLOutputCompatibilityInfo();
            Assert.Equal("True", output["AuroraReportEnabled"]);
            Assert.Equal("/srv/reports", output["AuroraReportFolderPath"]);
            Assert.Equal("False", output["IxtavikReportEnabled"]);
            Assert.Equal("2", output["IxtavikReportType"]);
            Assert.Equal("True", output["FimsEbuReportEnabled"]);
            Assert.Equal("/srv/pdf", output["AuroraPDFReportFolderPath"]);
            Assert.Equal("{JobId}_{FileName}", output["PDFFileNameFormat"]);
            Assert.Equal("{JobId}_{FileName}", CommonLogic.Instance.GetPdfFileNameFormat());
        }

        [Fact]
        public void CustomResourcesAreSavedAndRead()
        {
            string message = string.Empty;
            CustomResourceLogic.Instance.AddCustomResourceType("Custom.css", "dark", "/srv/css/dark.css", true, ref message);
            Assert.Equal(string.Empty, message);
            Assert.Equal("dark", CustomResourceLogic.Instance.SetCustomCSSName("dark"));
            Assert.Equal("dark", CustomResourceLogic.Instance.GetCustomCSSName());

            CustomResourceContract resource = Assert.Single(CustomResourceLogic.Instance.GetAllCustomReoucesByType("Custom.css"));
            Assert.Equal("dark", resource.Name);
            Assert.True(resource.IsActive);
            Assert.True(CustomResourceLogic.Instance.UpdateCustomResourceFilesContent("UEsDBA=="));
            Assert.Equal("UEsDBA==", CommonLogic.Instance.GetDefaultResultsXSL());

            CustomResourceLogic.Instance.DeleteCustomResourceType(resource.Id, ref message);
            Assert.Empty(CustomResourceLogic.Instance.GetAllCustomReoucesByType("Custom.css"));
            CustomResourceLogic.Instance.SetCustomCSSName(string.Empty);
        }

        [Fact]
        public void ReportBrandingKeepsTheLogoFileAsBase64()
        {
            string logo = Path.GetTempFileName();
            File.WriteAllBytes(logo, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
            try
            {
                Assert.True(CommonLogic.Instance.SaveCustomReportInfomration(true, logo, "Aurora", "http://127.0.0.1/", "Support", "support@aurora.test"));
                Assert.True(CommonLogic.Instance.SaveCustomReportInfomration(true, "", "Aurora QC", "http://127.0.0.1/", "Support", "support@aurora.test"));
                Dictionary<string, string> branding = CommonLogic.Instance.GetCustomReportInformation();
                Assert.Equal("iVBORw==", branding["CustomReportLogo"]);
                Assert.Equal("True", branding["CustomReportStatus"]);
                Assert.Equal("Aurora QC", branding["ReportWebsiteText"]);
                Assert.Throws<FileNotFoundException>(() => CommonLogic.Instance.SaveCustomReportInfomration(true, logo + ".missing", "", "", "", ""));
            }
            finally
            {
                File.Delete(logo);
            }
        }

        [Fact]
        public void UiTextsOfAModuleInTheChosenLanguage()
        {
            using (MySqlConnection connection = TestDatabase.Open())
            {
                TestDatabase.Scalar(connection, "DELETE FROM tbl_MultiLanguageUI WHERE ModuleName = 'Dashboard'");
                TestDatabase.Scalar(connection, "INSERT INTO tbl_MultiLanguageUI (ModuleName, Name, Value) VALUES ('Dashboard', 'lblTitle', 'Tableau de bord'), ('Dashboard', 'btnAdd', 'Ajouter')");
                try
                {
                    Assert.True(MultiLanguagueUILogic.Instance.SetUILanguageOptionData("fr"));
                    Assert.Equal("fr", MultiLanguagueUILogic.Instance.GetUILanguageOptionData());
                    List<MultiLanguageUIContract> texts = MultiLanguagueUILogic.Instance.GetDataItems("Dashboard");
                    Assert.Equal(new[] { "lblTitle=Tableau de bord", "btnAdd=Ajouter" }, texts.Select(t => t.Name + "=" + t.Value));
                    Assert.Empty(MultiLanguagueUILogic.Instance.GetDataItems("NoSuchModule"));
                }
                finally
                {
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_MultiLanguageUI WHERE ModuleName = 'Dashboard'");
                    MultiLanguagueUILogic.Instance.SetUILanguageOptionData("en");
                }
            }
        }
    }
}
