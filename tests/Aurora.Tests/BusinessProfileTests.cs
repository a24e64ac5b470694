/*
 * Exercises the profile and template logic singletons against the test database. Each test saves
 * profiles through the SaveProfile helper, then lists, reads, updates, renames or deletes them
 * through ProfileLogic and TemplateLogic and checks the stored XML and ids. A template links up to
 * four saved profiles by id. The deletion checks show which of those linked profiles are removed
 * with the template and which survive. The last test calls XmlValidation directly and inspects the
 * error list it fills.
 */
using System.Collections.Generic;
using System.Linq;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using IXMEBEX.Aurora.MasterController.Wcf.Implementation;
using ValidationError = IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError;
using ErrorType = IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// MasterController.Business profiles and profile templates, as MasterController.Wcf's ProfileCls calls them.
    /// </summary>
    public class BusinessProfileTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test method, so this runs before
        /// each test.
        /// </summary>
        public BusinessProfileTests()
        {
            TestDatabase.Use();
        }

        /// <summary>
        /// Saves an active profile with the given type, name, XML and visibility, and returns the
        /// id that ProfileLogic writes into its ref argument. A false result fails the test with
        /// the error text the logic returned.
        /// </summary>
        private static int SaveProfile(int typeId, string name, string xml, bool visibility)
        {
            var profile = new ProfileContract(null) { Name = name, ProfileTypeId = typeId, IsActive = true, Xml = xml, Visibility = visibility };
            int id = 0;
            string error = string.Empty;
            Assert.True(ProfileLogic.Instance.SaveProfile(profile, ref id, ref error), error);
            return id;
        }

        [Fact]
        public void ProfileOfEachTypeIsSavedListedReadAndDeleted()
        {
            string error = string.Empty;
            // Type ids 1 to 5 each go through a full save, list, read, update and delete cycle.
            // Each name carries its type id, so the five profiles never share a name.
            for (int typeId = 1; typeId <= 5; typeId++)
            {
                string name = "Bus profile " + typeId;
                int id = SaveProfile(typeId, name, "<Profile type=\"" + typeId + "\" />", true);
                Assert.Contains(ProfileLogic.Instance.GetProfilesByType(typeId), p => p.Id == id);
                ProfileContract read = ProfileLogic.Instance.GetProfileByTypeAndName(typeId, name);
                // The XML read back by type and name must equal the saved string exactly; for
                // typeId 3 that is <Profile type="3" />.
                Assert.Equal("<Profile type=\"" + typeId + "\" />", read.Xml);
                Assert.True(ProfileLogic.Instance.CheckProfileNameExists(name));

                // UpdateProfileXml replaces the XML under the existing id. The read by id below
                // must then show the new XML.
                Assert.True(ProfileLogic.Instance.UpdateProfileXml(id, "<Profile renamed=\"1\" />", true));
                Assert.Equal("<Profile renamed=\"1\" />", ProfileLogic.Instance.GetProfileById(id).Xml);
                Assert.True(ProfileLogic.Instance.DeleteProfile(id, ref error), error);
                // After deletion GetProfileById returns null instead of throwing, which is how
                // these tests detect that a profile is gone.
                Assert.Null(ProfileLogic.Instance.GetProfileById(id));
            }
        }

        [Fact]
        public void TemplateOfFourProfilesIsSavedListedReadRenamedAndDeleted()
        {
            // Types 1, 3, 4 and 5 fill the template's four profile slots. Only the audio profile
            // (type 4) is saved visible, and the deletion checks below depend on that difference.
            int qcTests = SaveProfile(1, "Bus tpl qc", "<QCTests />", false);
            int defaults = SaveProfile(3, "Bus tpl defaults", "<DefaultConditions />", false);
            int audio = SaveProfile(4, "Bus tpl audio", "<AudioLayout />", true);
            int fileRead = SaveProfile(5, "Bus tpl file read", "<FileRead />", false);
            var template = new ProfileTemplateContract(null)
            {
                Name = "Bus template", IsActive = true, Xml = "<Template />", ProfileQcTestsId = qcTests,
                ProfileDefaultId = defaults, ProfileAudioReportId = audio, ProfileFileReadId = fileRead
            };
            int id = 0;
            string error = string.Empty;
            // SaveTemplate reports the new template id through its ref argument, and the error
            // text on failure.
            Assert.True(TemplateLogic.Instance.SaveTemplate(template, ref id, ref error), error);

            Assert.Contains(TemplateLogic.Instance.GetTemplates(), t => t.Id == id && t.Name == "Bus template");
            ProfileTemplateContract read = TemplateLogic.Instance.GetTemplateByName("Bus template");
            Assert.Equal(id, read.Id);
            // Reading the template by name also fills the linked profile contracts, so their XML
            // is reachable without separate look-ups by id.
            Assert.Equal("<QCTests />", read.ProfileQcTests.Xml);
            Assert.Equal("<FileRead />", read.ProfileFileRead.Xml);

            // The rename goes through ProfileLogic although the template is read through
            // TemplateLogic. Afterwards the new name must exist and the old one must not.
            Assert.True(ProfileLogic.Instance.RenameTemplate(id, "Bus template renamed", ref error), error);
            Assert.True(TemplateLogic.Instance.CheckTemplateNameExists("Bus template renamed"));
            Assert.False(TemplateLogic.Instance.CheckTemplateNameExists("Bus template"));

            // Deleting the template takes its hidden branches; the visible audio profile stays.
            Assert.True(TemplateLogic.Instance.DeleteTemplateAndTemplateBranches(id, ref error), error);
            Assert.Null(TemplateLogic.Instance.GetTemplateById(id));
            Assert.Null(ProfileLogic.Instance.GetProfileById(qcTests));
            Assert.Null(ProfileLogic.Instance.GetProfileById(fileRead));
            Assert.NotNull(ProfileLogic.Instance.GetProfileById(audio));
            // The visible profile that survived the template deletion is removed here, so the test
            // leaves none of its profiles behind.
            Assert.True(ProfileLogic.Instance.DeleteProfile(audio, ref error));
        }

        [Fact]
        public void ApiTemplateIsMarkedAsMadeByTheApi()
        {
            int qcTests = SaveProfile(1, "Bus api qc", "<QCTests />", false);
            int id;
            // SaveTemplateFromXML takes the four profile ids directly and returns the new id
            // through out. The zeros are stored as given, so the defaults slot reads back as 0.
            Assert.True(TemplateLogic.Instance.SaveTemplateFromXML("Bus api template", "<Template />", qcTests, 0, 0, 0, out id));
            ProfileTemplateContract read = TemplateLogic.Instance.GetTemplateById(id);
            // A template saved this way must read back with IsCreatedFromAPI set.
            Assert.True(read.IsCreatedFromAPI);
            Assert.Equal(0, read.ProfileDefaultId);
            string error = string.Empty;
            Assert.True(TemplateLogic.Instance.DeleteTemplateAndTemplateBranches(id, ref error), error);
            // The hidden QC tests profile is removed together with the template, as in the test
            // above.
            Assert.Null(ProfileLogic.Instance.GetProfileById(qcTests));
        }

        [Fact]
        public void ProfileXmlWithErrorsIsRefusedWithEachError()
        {
            // As ProfileService.ValidateProfileXml validates a QC tests branch: a test id that is no
            // number breaks the schema, a Setup with nothing set but its id is empty.
            var errors = new List<ValidationError>();
            // Two Setup elements in one branch let a single call report both kinds of error. The
            // first is a schema error tied to test id x1 and attribute id, the second a semantic
            // error tied to test id 7 and element Setup.
            string xml = "<Template name=\"p\"><Test type=\"video\"><Setup id=\"x1\"><Level value=\"3\" /></Setup><Setup id=\"7\" /></Test></Template>";
            // The call returns false, yet it still fills the list with every error found, not only
            // the first.
            Assert.False(XmlValidation.ValidateProfileXml(xml, "QCTests", ref errors));
            Assert.Contains(errors, e => e.type == ErrorType.XMLError && e.testId == "x1" && e.attributeName == "id");
            Assert.Contains(errors, e => e.type == ErrorType.SemanticError_NeedAtLeastOne && e.testId == "7" && e.elementName == "Setup");

            // A time component that stays invalid at 1 is reported, and the validation ends.
            var timed = System.Threading.Tasks.Task.Run(() =>
            {
                var timeErrors = new List<ValidationError>();
                return XmlValidation.ValidateProfileXml("<Template name=\"p\"><Default><TemplateBlackLevel HRS=\"2\">5</TemplateBlackLevel></Default></Template>", "DefaultConditions", ref timeErrors);
            });
            // The validation runs on a worker task bounded by 60 seconds, so a validation that
            // never ended fails this assertion instead of hanging the run.
            Assert.True(timed.Wait(System.TimeSpan.FromSeconds(60)));
            // The invalid time component must end in a refusal, not in a passing result.
            Assert.False(timed.Result);
        }
    }
}
