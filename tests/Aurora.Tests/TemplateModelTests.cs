/*
 * Checks the profile model classes against the database seeds and the master's XSD schemas. Each
 * seeded XML is read from the test database, loaded with the editors' XmlDeserialize, serialized
 * again, and validated against a schema string from the master assembly's resources; the saved
 * text must also survive a second load and save unchanged. The facts pin single XmlSerializer enum
 * mappings: an optional attribute written as No, an unknown value refused at load, and a lowercase
 * flag accepted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Xml;
using System.Xml.Schema;
using IXMEBEX.Aurora.Shared;
using MySqlConnector;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The template and profile model of the web editors (WebUI): the XML the database holds loads
    /// into it, and what the editors save from it passes the master's schemas (MasterController.Wcf).
    /// </summary>
    public class TemplateModelTests
    {
        /// <summary>
        /// A schema of the master, read from its resources as its XmlValidation reads them.
        /// </summary>
        private static string MasterSchema(string name)
        {
            // The master's resources hold each schema as a string keyed by name; GetString returns
            // null for an unknown name, and Validate then throws on it.
            var resources = new ResourceManager("IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource",
                typeof(IXMEBEX.Aurora.MasterController.Wcf.AuroraTemplate.Template).Assembly);
            return resources.GetString(name);
        }

        /// <summary>
        /// The errors the master's schema finds in the XML, validated as XmlValidation does.
        /// </summary>
        private static List<string> Validate(string xml, string schema)
        {
            var errors = new List<string>();
            // A null XmlResolver keeps the document from resolving external resources. Because a
            // handler is passed to Validate, schema errors are collected instead of thrown, so an
            // empty list means valid.
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            doc.Schemas.Add(null, new XmlTextReader(new StringReader(schema)));
            doc.Validate((sender, args) => errors.Add(args.Message));
            return errors;
        }

        /// <summary>
        /// Loads XML into a model class as the editors do (string.XmlDeserialize).
        /// </summary>
        private static object Load(Type model, string xml)
        {
            // XmlDeserialize is generic, so reflection closes it over the model type chosen at run
            // time; an exception inside comes out wrapped in TargetInvocationException.
            return typeof(StringExtensions).GetMethod("XmlDeserialize").MakeGenericMethod(model).Invoke(null, new object[] { xml });
        }

        [Theory]
        [InlineData(typeof(AuroraProfile.Template.Template), "tbl_ProfileTemplate", 1, "Default", "branch_Template")]
        [InlineData(typeof(AuroraProfile.QCTests.Template), "tbl_Profile", 1, "Default QC Tests", "branch_QCTests")]
        [InlineData(typeof(AuroraProfile.DefaultConditions.Template), "tbl_Profile", 2, "Default Conditions", "branch_DefaultConditions")]
        [InlineData(typeof(AuroraProfile.AudioLayout.Template), "tbl_Profile", 3, "Default Audio Layout", "branch_AudioLayoutAndReporting")]
        [InlineData(typeof(AuroraProfile.FileReadConditions.Template), "tbl_Profile", 4, "Default File Read", "branch_FileReadConditions")]
        public void ASeededProfileLoadsAndSavedAgainValidatesOnTheMaster(Type model, string table, int id, string name, string schema)
        {
            string seeded;
            using (MySqlConnection connection = TestDatabase.Open())
            {
                // The row's Xml column holds the seeded profile; Scalar binds id as @p0.
                seeded = (string)TestDatabase.Scalar(connection, "SELECT Xml FROM " + table + " WHERE Id = @p0", id);
            }

            // dynamic lets the test read name from whichever model type the row selects.
            dynamic profile = Load(model, seeded);
            string saved = ObjectExtensions.xmlSerialize(profile);

            Assert.Equal(name, (string)profile.name);
            Assert.Empty(Validate(saved, MasterSchema(schema)));
            // Loading the saved XML and saving it again must give identical text, so nothing is
            // lost between the two passes.
            Assert.Equal(saved, ObjectExtensions.xmlSerialize(Load(model, saved)));
        }

        [Fact]
        public void IgnoredErrorsAreNotSuppressedCompletelyAsNo()
        {
            // SuppressErrorsCompletelySpecified must be true, or XmlSerializer omits the optional
            // attribute; its False member is expected to be written as No and to load back as
            // False.
            var setup = new AuroraProfile.QCTests.Setup
            {
                id = 3009,
                IgnoreSpecificErrors = new AuroraProfile.QCTests.IgnoreSpecificErrors
                {
                    IgnorableErrorIDs = "",
                    SuppressErrorsCompletelySpecified = true,
                    SuppressErrorsCompletely = AuroraProfile.QCTests.IgnoreSpecificErrorsSuppressErrorsCompletely.False
                }
            };
            var profile = new AuroraProfile.QCTests.Template { name = "No suppression", Test = new[] { new AuroraProfile.QCTests.Test { Setup = new[] { setup } } } };

            string xml = profile.xmlSerialize();

            var doc = new XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal("No", doc.SelectSingleNode("/Template/Test/Setup/IgnoreSpecificErrors/@SuppressErrorsCompletely").Value);
            Assert.Equal(AuroraProfile.QCTests.IgnoreSpecificErrorsSuppressErrorsCompletely.False,
                xml.XmlDeserialize<AuroraProfile.QCTests.Template>().Test[0].Setup[0].IgnoreSpecificErrors.SuppressErrorsCompletely);
        }

        [Fact]
        public void AValueTheModelDoesNotKnowIsRefusedAtLoad()
        {
            string xml = "<Template name=\"x\"><Default><TemplateThresholdType>Sometimes</TemplateThresholdType></Default></Template>";

            // Sometimes is not a member of the threshold enum, and XmlSerializer reports the bad
            // value as InvalidOperationException at load.
            Assert.Throws<InvalidOperationException>(() => xml.XmlDeserialize<AuroraProfile.DefaultConditions.Template>());
        }

        [Fact]
        public void AnAudioLayoutWithALowercaseChannelOrderFlagLoads()
        {
            string xml = "<Template name=\"x\"><Default><UseMetadataForChannelOrder>true</UseMetadataForChannelOrder></Default></Template>";

            // The lowercase text true is expected to map to the True1 member.
            Assert.Equal(AuroraProfile.AudioLayout.UseMetadataForChannelOrder.True1, xml.XmlDeserialize<AuroraProfile.AudioLayout.Template>().Default.UseMetadataForChannelOrder);
        }
    }
}
