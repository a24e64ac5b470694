using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Ionic.Zip;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.ProfileWorker
{
    /// <summary>
    /// Singleton front for the profile templates (a template joins four branch profiles: QC
    /// tests, default conditions, audio layout and file read conditions). It wraps the stored
    /// templates in ProfileTemplateContract and logs failures instead of throwing.
    /// </summary>
    public class TemplateLogic
    {
        private static TemplateLogic instance = null;

        private const string CLASS_NAME = "Master Controller Business::TemplateLogic";

        private TemplateLogic()
        {
        }

        public static TemplateLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TemplateLogic();
                }
                return instance;
            }
        }

        private void WriteError(string errorMessage)
        {
            EventLogger.WriteToEventLog(errorMessage, CLASS_NAME, EventLogEntryType.Error, Resource.EventViewerFolder);
        }

        /// <summary>
        /// Every profile template.
        /// </summary>
        public List<ProfileTemplateContract> GetTemplates()
        {
            List<ProfileTemplateContract> templates = new List<ProfileTemplateContract>();
            try
            {
                templates = ProfileProcess.Instance.GetTemplates().Select(item => new ProfileTemplateContract(item)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.ToString());
            }
            return templates;
        }

        /// <summary>
        /// The profile template with that id, or null.
        /// </summary>
        public ProfileTemplateContract GetTemplateById(int templateId)
        {
            try
            {
                Template template = TemplateProcess.Instance.GetTemplateById(templateId);
                return template == null ? null : new ProfileTemplateContract(template);
            }
            catch (Exception ex)
            {
                WriteError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// The profile template of that name, or null.
        /// </summary>
        public ProfileTemplateContract GetTemplateByName(string templateName)
        {
            try
            {
                Template template = ProfileProcess.Instance.GetTemplateByName(templateName);
                return template == null ? null : new ProfileTemplateContract(template);
            }
            catch (Exception ex)
            {
                WriteError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Whether a profile template of that name exists.
        /// </summary>
        public bool CheckTemplateNameExists(string templateName)
        {
            return ProfileProcess.Instance.CheckTemplateNameExists(templateName);
        }

        /// <summary>
        /// Whether a profile template of that name exists (the API's name for the check).
        /// </summary>
        public bool IsTemplateNameExists(string templateName)
        {
            return CheckTemplateNameExists(templateName);
        }

        /// <summary>
        /// Adds the template (Id 0) or updates it; newTemplateId is its id.
        /// </summary>
        public bool SaveTemplate(ProfileTemplateContract template, ref int newTemplateId, ref string errorMessage)
        {
            return ProfileProcess.Instance.SaveTemplate(template.Id, template.Name, template.IsActive, template.Xml, template.ProfileDefaultId,
                template.ProfileAudioReportId, template.ProfileFileReadId, template.ProfileQcTestsId, template.IsCreatedFromAPI,
                ref newTemplateId, ref errorMessage);
        }

        /// <summary>
        /// Adds an active template made by the API from its XML and its four branch profiles;
        /// id is the new template's id (0 when it could not be stored, which is logged).
        /// </summary>
        public bool SaveTemplateFromXML(string templateName, string templateXml, int qcTestsId, int defaultId, int audioReportId, int fileReadId, out int id)
        {
            id = 0;
            string errorMessage = string.Empty;
            bool result = ProfileProcess.Instance.SaveTemplate(0, templateName, true, templateXml, defaultId, audioReportId, fileReadId, qcTestsId, true, ref id, ref errorMessage);
            if (!result)
            {
                WriteError(errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Stores the template's XML and branch ids.
        /// </summary>
        public bool UpdateTemplateXml(int templateId, string templateXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
        {
            return ProfileProcess.Instance.UpdateTemplateXml(templateId, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
        }

        /// <summary>
        /// Deletes the template; its branch profiles stay.
        /// </summary>
        public bool DeleteTemplate(int templateId, ref string errorMessage)
        {
            return ProfileProcess.Instance.DeleteTemplate(templateId, ref errorMessage);
        }

        /// <summary>
        /// Deletes the template and its hidden branch profiles (those made for it alone, e.g. by
        /// an API request); visible branches may be shared and stay.
        /// </summary>
        public bool DeleteTemplateAndTemplateBranches(int templateId, ref string errorMessage)
        {
            ProfileTemplateContract template = GetTemplateById(templateId);
            if (template == null)
            {
                errorMessage = "Template not found";
                return false;
            }
            List<int> branches = new ProfileContract[] { template.ProfileFileRead, template.ProfileDefault, template.ProfileAudioReport, template.ProfileQcTests }
                .Where(branch => branch != null && !branch.Visibility).Select(branch => branch.Id).ToList();
            bool result = DeleteTemplate(templateId, ref errorMessage);
            foreach (int profileId in branches)
            {
                result = ProfileLogic.Instance.DeleteProfile(profileId, ref errorMessage) && result;
            }
            return result;
        }

        /// <summary>
        /// The branch profile types by the names the template XML gives its branches.
        /// </summary>
        private static readonly Dictionary<string, int> BranchTypes = new Dictionary<string, int>()
        {
            { "QCTests", 1 }, { "AutoFixCorrection", 2 }, { "DefaultConditions", 3 }, { "AudioLayoutAndReporting", 4 }, { "FileReadConditions", 5 }
        };

        /// <summary>
        /// Declares the XML schema instance namespace on the root of a branch XML (branches sent
        /// through the API may use xsi attributes without declaring it).
        /// </summary>
        public string AddNamespaces(string branchXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(branchXml);
            if (!doc.DocumentElement.HasAttribute("xmlns:xsi"))
            {
                doc.DocumentElement.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// A QC tests branch ready for import: its namespaces, and each test's Setup given the
        /// test settings it leaves out as "UseDefault" (the template's defaults), as the template
        /// editor writes them.
        /// </summary>
        public string AddTestDefaults(string qcTestsXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(AddNamespaces(qcTestsXml));
            foreach (XmlElement setup in doc.SelectNodes("//Test/Setup"))
            {
                foreach (string name in new string[] { "TestPreRoll", "TestPostRoll", "TestSpotCheck", "TestInfoUntilOccurences", "TestWarningUntilOccurences",
                    "TestErrorUntilOccurences", "TestAbortUntilOccurences", "TestStopTestAfterOccurences", "TestBlackLevel", "TestWhiteLevel" })
                {
                    if (setup[name] == null)
                    {
                        setup.AppendChild(doc.CreateElement(name)).InnerText = "UseDefault";
                    }
                }
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// An AutoFix branch without its loudness correction elements.
        /// </summary>
        public string RemoveLoudnessCorrectionFromXml(string autoFixXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(autoFixXml);
            foreach (XmlElement element in doc.SelectNodes("//*").Cast<XmlElement>()
                .Where(e => e.LocalName.IndexOf("LoudnessCorrection", StringComparison.OrdinalIgnoreCase) >= 0).ToList())
            {
                element.ParentNode.RemoveChild(element);
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// Stores a branch XML as a visible profile of its type under the name its root carries
        /// (replacing the XML of a profile of that name).
        /// </summary>
        public bool ImportBranchXml(string branchType, string branchXml, out string errorMessage)
        {
            string name;
            int id;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(branchXml);
            return SaveBranch(branchType, doc.DocumentElement.GetAttribute("name"), branchXml, true, out errorMessage, out name, out id);
        }

        /// <summary>
        /// Stores a branch XML sent without a name as a hidden profile of its own (for one
        /// template); profileName and profileId name it.
        /// </summary>
        public bool ImportBranchXmlWithoutTemplateNames(string branchType, string branchXml, out string errorMessage, out string profileName, out int profileId)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(branchXml);
            string name = branchType + " " + Guid.NewGuid().ToString("N");
            doc.DocumentElement.SetAttribute("name", name);
            return SaveBranch(branchType, name, doc.OuterXml, false, out errorMessage, out profileName, out profileId);
        }

        private bool SaveBranch(string branchType, string name, string branchXml, bool visibility, out string errorMessage, out string profileName, out int profileId)
        {
            errorMessage = string.Empty;
            profileName = name;
            profileId = 0;
            int typeId;
            if (!BranchTypes.TryGetValue(branchType, out typeId) || string.IsNullOrEmpty(name))
            {
                errorMessage = "Unknown branch type or no branch name: " + branchType;
                return false;
            }
            ProfileContract existing = ProfileLogic.Instance.GetProfileByTypeAndName(typeId, name);
            if (existing != null && existing.Id > 0)
            {
                profileId = existing.Id;
                return ProfileLogic.Instance.UpdateProfileXml(existing.Id, branchXml, visibility);
            }
            ProfileContract profile = new ProfileContract(null) { Name = name, ProfileTypeId = typeId, Xml = branchXml, IsActive = true, Visibility = visibility };
            return ProfileLogic.Instance.SaveProfile(profile, ref profileId, ref errorMessage);
        }

        /// <summary>
        /// The template as a zip: Template.xml (its name and, under Branches, each branch's
        /// profile name with the file holding its XML) and one file per branch.
        /// </summary>
        public byte[] GetTemplateZipBytes(string templateName)
        {
            ProfileTemplateContract template = GetTemplateByName(templateName);
            if (template == null)
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("Template"));
            root.SetAttribute("name", template.Name);
            XmlElement branches = (XmlElement)root.AppendChild(doc.CreateElement("Branches"));
            using (ZipFile zip = new ZipFile())
            {
                foreach (KeyValuePair<string, ProfileContract> branch in new Dictionary<string, ProfileContract>()
                {
                    { "FileReadConditions", template.ProfileFileRead }, { "DefaultConditions", template.ProfileDefault },
                    { "AudioLayoutAndReporting", template.ProfileAudioReport }, { "QCTests", template.ProfileQcTests }
                })
                {
                    if (branch.Value != null)
                    {
                        XmlElement element = (XmlElement)branches.AppendChild(doc.CreateElement(branch.Key));
                        element.SetAttribute("file", branch.Key + ".xml");
                        element.InnerText = branch.Value.Name;
                        zip.AddEntry(branch.Key + ".xml", branch.Value.Xml ?? string.Empty);
                    }
                }
                zip.AddEntry("Template.xml", doc.OuterXml);
                using (MemoryStream stream = new MemoryStream())
                {
                    zip.Save(stream);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Imports a template zip (see GetTemplateZipBytes): its branches, then the template.
        /// </summary>
        public bool ImportTemplate(byte[] templateZipFileContent, string templateZipFileName)
        {
            string error = string.Empty;
            bool imported = ImportTemplateWithValidation(templateZipFileContent, templateZipFileName, ref error);
            if (!imported)
            {
                WriteError(templateZipFileName + ": " + error);
            }
            return imported;
        }

        /// <summary>
        /// Imports a template zip when it holds Template.xml and every branch file it names and
        /// no template of its name exists; error says what stopped it.
        /// </summary>
        public bool ImportTemplateWithValidation(byte[] templateZipFileContent, string templateZipFileName, ref string error)
        {
            using (ZipFile zip = ZipFile.Read(new MemoryStream(templateZipFileContent)))
            {
                XmlDocument doc = ReadZipXml(zip, "Template.xml");
                if (doc == null || doc.DocumentElement.Name != "Template" || doc.DocumentElement["Branches"] == null)
                {
                    error = templateZipFileName + " holds no Template.xml with its branches";
                    return false;
                }
                string templateName = doc.DocumentElement.GetAttribute("name");
                if (CheckTemplateNameExists(templateName))
                {
                    error = "A template named " + templateName + " exists already";
                    return false;
                }
                Dictionary<string, int> ids = new Dictionary<string, int>();
                foreach (XmlElement branch in doc.DocumentElement["Branches"].ChildNodes.OfType<XmlElement>())
                {
                    XmlDocument branchDoc = ReadZipXml(zip, branch.GetAttribute("file"));
                    string name;
                    int id;
                    if (branchDoc == null)
                    {
                        error = templateZipFileName + " lacks the branch file " + branch.GetAttribute("file");
                        return false;
                    }
                    if (!SaveBranch(branch.Name, branch.InnerText, branchDoc.OuterXml, true, out error, out name, out id))
                    {
                        return false;
                    }
                    ids[branch.Name] = id;
                }
                int templateId;
                return SaveTemplateFromXML(templateName, doc.OuterXml, ids.ContainsKey("QCTests") ? ids["QCTests"] : 0,
                    ids.ContainsKey("DefaultConditions") ? ids["DefaultConditions"] : 0, ids.ContainsKey("AudioLayoutAndReporting") ? ids["AudioLayoutAndReporting"] : 0,
                    ids.ContainsKey("FileReadConditions") ? ids["FileReadConditions"] : 0, out templateId);
            }
        }

        private static XmlDocument ReadZipXml(ZipFile zip, string entryName)
        {
            if (string.IsNullOrEmpty(entryName) || !zip.ContainsEntry(entryName))
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                zip[entryName].Extract(stream);
                stream.Position = 0;
                XmlDocument doc = new XmlDocument();
                doc.Load(stream);
                return doc;
            }
        }
    }
}
