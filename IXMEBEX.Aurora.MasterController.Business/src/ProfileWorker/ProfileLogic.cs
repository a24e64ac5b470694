using System;
using System.Collections.Generic;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;
using System.Diagnostics;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;

namespace IXMEBEX.Aurora.MasterController.Business.ProfileWorker
{
    /// <summary>
    /// Singleton front for ProfileProcess. It wraps returned records in ProfileContract, logs
    /// lookup failures instead of throwing, and rewrites template XML for the upgrade and auto-fix
    /// steps.
    /// </summary>
    public class ProfileLogic
    {
        private static ProfileLogic instance = null;

        /// <summary>
        /// Only WriteError logs under this source. The other catch blocks log under "Master
        /// Controller Business".
        /// </summary>
        private const string CLASS_NAME = "Master Controller Business::ProfileLogic";

        private ProfileLogic()
        {
        }

        public static ProfileLogic Instance
        {
            get
            {
                // Created on first access and reused afterwards.
                if (instance == null)
                {
                    instance = new ProfileLogic();
                }
                return instance;
            }
        }

        private void WriteError(string errorMessage)
        {
            EventLogger.WriteToEventLog(errorMessage, CLASS_NAME, System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
        }

        public List<ProfileContract> GetProfiles()
        {
            List<ProfileContract> profiles = new List<ProfileContract>();
            try
            {
                var serviceProviders = ProfileProcess.Instance.GetProfiles();
                profiles = serviceProviders.Select(items =>
                {
                    return new ProfileContract(items);
                }).ToList();
            }
            catch (Exception ex)
            {
                // Failures are logged and an empty list is returned, so callers can't tell an
                // error from no profiles. The other list methods behave the same way.
                WriteError(ex.Message);
            }
            return profiles;
        }

        public List<ProfileContract> GetProfilesByType(int typeId)
        {
            List<ProfileContract> profiles = new List<ProfileContract>();
            try
            {
                var serviceProviders = ProfileProcess.Instance.GetProfilesByType(typeId);
                profiles = serviceProviders.Select(items =>
                {
                    return new ProfileContract(items);
                }).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return profiles;
        }

        public List<ProfileContract> GetProfilesByTypeAndVisibility(int typeId, bool visibility)
        {
            List<ProfileContract> profiles = new List<ProfileContract>();
            try
            {
                var serviceProviders = ProfileProcess.Instance.GetProfilesByTypeAndVisibility(typeId, visibility);
                profiles = serviceProviders.Select(items =>
                {
                    return new ProfileContract(items);
                }).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return profiles;
        }

        public ProfileContract GetProfileById(int profileId)
        {
            ProfileContract profile = null;
            try
            {
                var profileObj = ProfileProcess.Instance.GetProfileById(profileId);
                if (profileObj != null)
                {
                    profile = new ProfileContract(profileObj);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and null is returned, the same as for an id with no profile.
                WriteError(ex.Message);
            }
            return profile;
        }

        public ProfileContract GetProfileByName(string profileName)
        {
            ProfileContract profile = null;
            try
            {
                var profileObj = ProfileProcess.Instance.GetProfileByName(profileName);
                if (profileObj != null)
                {
                    profile = new ProfileContract(profileObj);
                }
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return profile;
        }

        public ProfileContract GetProfileByTypeAndName(int typeId, string profileName)
        {
            ProfileContract profile = null;
            try
            {
                var profileObj = ProfileProcess.Instance.GetProfileByTypeAndName(typeId, profileName);
                if (profileObj != null)
                {
                    profile = new ProfileContract(profileObj);
                }
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return profile;
        }

        public bool CheckProfileNameExists(string profileName)
        {
            // There is no try/catch here, so data-layer exceptions reach the caller, unlike in the
            // Get methods.
            return ProfileProcess.Instance.CheckProfileNameExists(profileName);
        }

        public bool UpdateProfileXml(int profileId, string profileXml, bool visibility)
        {
            return ProfileProcess.Instance.UpdateProfileXml(profileId, profileXml, visibility);
        }

        public bool SaveProfile(DataContracts.Template.ProfileContract profile, ref int newProfileIdRetured, ref string errorMessage)
        {
            bool retVal = false;
            try
            {
                int profileId = profile.Id;
                int profileTypeId = profile.ProfileTypeId;
                string profileName = profile.Name;
                bool active = profile.IsActive;
                int newProfileIdReturned = 0;
                string profileXml = profile.Xml;
                bool visibility = profile.Visibility;

                retVal = ProfileProcess.Instance.SaveProfile(profileId, profileName, active, profileTypeId, profileXml, visibility, ref newProfileIdReturned, ref errorMessage);
                if (retVal)
                {
                    // The new id is written only on success. On failure the caller's value is left
                    // as it was.
                    newProfileIdRetured = newProfileIdReturned;
                }
            }
            catch (Exception ex)
            {
                // On an exception the result stays false and errorMessage is not set here.
                EventLogger.WriteToEventLog(ex.Message, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return retVal;
        }

        /// <summary>
        /// Organizes Test Runner v4 xml to comply with Test Runner v5 xml requirements.
        /// </summary>
        /// <param name="profileTypeId">Profile type id.</param>
        /// <param name="profileXml">Profile xml in Test Runner v4 format.</param>
        /// <param name="profileXmlConverted">Profile xml in Test Runner v5 format conversion successful; else, the Test Runner v4 profile xml is returned.</param>
        /// <returns>True if conversion successful; otherwise, false.</returns>
        public bool OrganizeOldTests(int profileTypeId, string profileXml, ref string profileXmlConverted)
        {
            bool retVal = false;
            //time being, get the xml as it is
            profileXmlConverted = profileXml;
            try
            {
                //if it's a profile, organize with new test setup definitions for test runner v5; else for batch, return false
                if (profileTypeId == 1)
                {
                    //load profile xml for org
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(profileXml);
                    //get the navigator handle
                    XPathNavigator navigator = doc.CreateNavigator();
                    //remove any tests not suppored in v5, please refer to function for the supported tests
                    retVal = RemoveTests(navigator);
                    //add any new/missing tags, refer to function for the specific tags
                    AddIgnoreSpecificErrors(navigator);
                    string conversion = string.Empty;

                    //serialize to xml
                    using (MemoryStream m = new MemoryStream())
                    {
                        // A null encoding makes XmlTextWriter write UTF-8.
                        XmlTextWriter writer = new XmlTextWriter(m, null);
                        XmlSerializer xmlser = new XmlSerializer(doc.GetType());
                        xmlser.Serialize(writer, doc);

                        // Pushes buffered output into the stream before it is read back.
                        writer.Flush();
                        // Rewind: after writing, the position sits at the end and the reader would
                        // get nothing.
                        m.Position = 0;

                        //read
                        using (StreamReader sr = new StreamReader(m))
                        {
                            conversion = sr.ReadToEnd();
                        }
                    }

                    //assign
                    if (!string.IsNullOrEmpty(conversion))
                    {
                        profileXmlConverted = conversion;
                        // Set to true here whatever RemoveTests returned.
                        retVal = true;
                    }
                }

            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return retVal;
        }

        public bool RenameTemplate(int templateId, string templateName,ref string error)
        {
            return ProfileProcess.Instance.RenameTemplate(templateId, templateName,ref error);
        }

        public bool CopyTemplate(int templateId, string templateName)
        {
            bool retVal = false;

            //get new template name for the copied one
            string newTemplateName = null; 

            newTemplateName = getNewTemplateName(templateName);
            
            // Null means no free name was found or the lookup failed. No copy is attempted and
            // false is returned.
            if (newTemplateName != null)
            {
                retVal = ProfileProcess.Instance.CopyTemplate(templateId, newTemplateName);
            }


            return retVal;

        }

        public List<string> GetUnUsedBranchesList(List<int> templateIdListObj)
        {
            return ProfileProcess.Instance.GetUnUsedBranchesList(templateIdListObj);
        }


        /// <summary>
        /// Defines the new copied template name unique from the source template name
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <returns>Unique template name used for copy tempalte</returns>
        private string getNewTemplateName(string templateName)
        {
            string copiedTemplateName = null;

            bool isTemplateExist = false;

            //default name is when source is "abc" the default copy name is "abc Copy"
            string tentativeCopiedTemplateName = templateName + " Copy";

            try
            {
                //first assume with the default name of copy and find if such template name is already been used during copy
                isTemplateExist = ProfileProcess.Instance.CheckTemplateNameExists(tentativeCopiedTemplateName);

                if (false == isTemplateExist)
                {
                    copiedTemplateName = tentativeCopiedTemplateName;
                }
                else
                {
                    //if default copy name is already exist, then go for new copy name with ' Copy 2',' Copy 3' , so on
                    for (int copyIndex = 2; copyIndex <= 32000; copyIndex++)
                    {
                        isTemplateExist = false;
                        //for copier index greater than 1 add the coper index after "Copy Except" for 'abc Copy' name will become 'abc Copy 2'
                        string copier = string.Format(" Copy {0}", copyIndex);

                        tentativeCopiedTemplateName = templateName + copier;

                        isTemplateExist = ProfileProcess.Instance.CheckTemplateNameExists(tentativeCopiedTemplateName);

                        if (false == isTemplateExist)
                        {
                            copiedTemplateName = tentativeCopiedTemplateName;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            return copiedTemplateName;
        }



        private bool AddIgnoreSpecificErrors(XPathNavigator navigator)
        {
            bool retVal = false;

            try
            {

                // Absolute path: only Setups of Tests directly under the root Template element are
                // touched.
                string xPath = "/Template/Test/Setup";

                //get all the setup for all the tests, as Test runner v4 and v5 benefits from having this tag in setting auto correct option
                XPathNodeIterator itr = navigator.Select(xPath);

                foreach (XPathNavigator nav in itr)
                {
                    //select the ignore specific erro tag
                    XPathNavigator navigator1 = nav.SelectSingleNode("IgnoreSpecificErrors");

                    //if it doesn't exist
                    if (navigator1 == null)
                    {
                        //add the tag and required attributes
                        System.Xml.XmlWriter writer = nav.AppendChild();

                        writer.WriteStartElement("IgnoreSpecificErrors");
                        writer.WriteAttributeString("IgnorableErrorIDs", string.Empty);
                        writer.WriteAttributeString("SuppressErrorsCompletely", "No");
                        // Close completes the appended element in the document.
                        writer.Close();
                        //do nothing while this tag already exists for that test
                    }
                }

                retVal = true;

            }
            catch (Exception ex)
            {
                retVal = false;
                EventLogger.WriteToEventLog("Error while adding IgnoreSpecificErrors tag in test ", "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                EventLogger.WriteToEventLog(ex.Message, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return retVal;
        }

        /// These tests are not supported in testrunner v5
        ///1. 7000 FFT Measurement TV
        ///2. 7100 FFT Measurement FM
        ///3. 7200 Pilot Tone
        ///4. 3044 CC Measurement Individual (we reset 59.97i and 119.94i to 59.94i and 119.88i)
        private bool RemoveTests(XPathNavigator navigator)
        {
            bool retVal = true;

            #region 7000 FFT Measurement TV
            if (!RemoveTestMatchingSetupId(navigator, "7000"))
            {
                retVal = false;
            }
            #endregion

            #region 7100 FFT Measurement FM
            if (!RemoveTestMatchingSetupId(navigator, "7100"))
            {
                retVal = false;
            }

            #endregion

            #region 7200 Pilot Tone
            if (!RemoveTestMatchingSetupId(navigator, "7200"))
            {
                retVal = false;
            }

            #endregion

            #region 3044 CC Measurement Individual
            if (!ResetTestInputsForSetupId3044(navigator))
            {
                retVal = false;
            }
            #endregion

            return retVal;
        }

        private bool RemoveTestMatchingSetupId(XPathNavigator navigator, string testID)
        {
            bool retVal = false;
            try
            {
                // The id is placed between single quotes in the XPath, so it must not contain one.
                string xPath = "/Template/Test/Setup[@id='" + testID + "']";
                // SelectSingleNode takes only the first matching Setup. After its Test is removed
                // the call repeats for the next match.
                XPathNavigator nav = navigator.SelectSingleNode(xPath);
                if (nav != null)
                {
                    // The matched node is the Setup. Moving to its parent makes DeleteSelf remove
                    // the whole Test element, including any other Setups it holds.
                    if (nav.MoveToParent())
                    {
                        nav.DeleteSelf();
                        retVal = RemoveTestMatchingSetupId(navigator, testID);
                    }
                }
                else
                {
                    // Nothing to remove counts as success. False comes only when the parent can't
                    // be reached or an exception is caught.
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                EventLogger.WriteToEventLog("Error while removing test " + testID, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                EventLogger.WriteToEventLog(ex.Message, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return retVal;
        }

        private bool RemoveTestInputsForSetupId3044(XPathNavigator navigator)
        {
            bool retVal = false;
            string testID = "3044";
            string[] frameRateAndFormats = new string[] { "59.97i", "119.94i" };
            try
            {
                string xPath = "/Template/Test/Setup[@id='" + testID + "']";
                XPathNavigator nav = navigator.SelectSingleNode(xPath);
                if (nav != null)
                {
                    foreach (string frameRateFormat in frameRateAndFormats)
                    {
                        string xPath1 = "listVal[@frameRateAndFormat='" + frameRateFormat + "']";
                        XPathNodeIterator itrNav = nav.Select(xPath1);
                        if (itrNav != null)
                        {
                            foreach (XPathNavigator tmpNav in itrNav)
                            {
                                tmpNav.DeleteSelf();
                                retVal = true;
                            }
                        }
                    }
                }
                else
                {
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                EventLogger.WriteToEventLog("Error while removing test input for test 3044 " + testID, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                EventLogger.WriteToEventLog(ex.Message, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return retVal;
        }

        private bool ResetTestInputsForSetupId3044(XPathNavigator navigator)
        {
            bool retVal = false;
            string testID = "3044";
            Dictionary<string, string> formatValues = new Dictionary<string, string>();
            formatValues.Add("59.97i", "59.94i");
            formatValues.Add("119.94i", "119.88i");
            try
            {
                string xPath = "/Template/Test/Setup[@id='" + testID + "']";
                // Every Setup with id 3044 is rewritten.
                XPathNodeIterator setupItr = navigator.Select(xPath);
                if (setupItr.Count > 0)
                {
                    foreach (XPathNavigator nav in setupItr)
                    foreach (KeyValuePair<string, string> kvp in formatValues)
                    {
                        //get key/old format value
                        string key = kvp.Key;
                        //get value/new format value
                        string value = kvp.Value;
                        //set xpath to find
                        string xPath1 = "listVal[@frameRateAndFormat='" + key + "']";
                        //run query
                        XPathNodeIterator itrNav = nav.Select(xPath1);
                        //check if found to update
                        if (itrNav != null)
                        {
                            foreach (XPathNavigator tmpNav in itrNav)
                            {
                                // Moves the navigator onto the attribute, so SetValue rewrites the
                                // attribute value and the listVal element itself stays. For
                                // example, frameRateAndFormat="59.97i" becomes "59.94i".
                                tmpNav.MoveToAttribute("frameRateAndFormat", "");
                                tmpNav.SetValue(value);
                                retVal = true;
                            }
                        }
                    }
                }
                else
                {
                    // No 3044 Setup counts as success. When one exists, the result is true only if
                    // at least one listVal was renamed, so a 3044 Setup already holding the new
                    // values reports false.
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                EventLogger.WriteToEventLog("Error while reseting test input for test 3044 " + testID, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                EventLogger.WriteToEventLog(ex.Message, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return retVal;
        }

        public bool DeleteProfile(int profileId, ref string errorMessage)
        {
            return ProfileProcess.Instance.DeleteProfile(profileId, ref errorMessage);
        }

        public string InjectAutoFixOptions(string qcTestsXml)
        {
            // Null or empty input comes back unchanged. Malformed XML throws from Parse, and that
            // is not caught here.
            if (!string.IsNullOrEmpty(qcTestsXml))
            {
                XDocument xDoc = XDocument.Parse(qcTestsXml);

                List<XElement> setupElements = new List<XElement>();

                // Snapshot with ToList because the loop below moves Setup nodes between parents.
                // Every Test at any depth is included.
                List<XElement> elementToConvert = (from p in xDoc.Descendants("Test") select p).ToList();

                //All nested test elements need to be converted into individual test settings  
                foreach (XElement element in elementToConvert)
                {
                    //Get all setup settings for this test
                    List<XElement> allSettings = (from r in element.Descendants("Setup") select r).ToList();
                    int count = 0;

                    foreach (XElement setup in allSettings)
                    {
                        //first setup setting presents in existig template - no need to create duplicate of it
                        if (count > 0)
                        {
                            // Read inside the branch, so a Test without a type attribute only
                            // throws when it holds more than one Setup.
                            string testCode = element.Attribute("type").Value;

                            XElement newSetupElement = new XElement("Test");
                            newSetupElement.Add(new XAttribute("type", testCode)); //keep old test type
                            // Detach first. LINQ to XML clones an element that still has a parent
                            // when it is added elsewhere, so without Remove the setup would stay
                            // under the old Test and also appear in the new one.
                            setup.Remove(); //remove setup element from parent cause whole line will be moved under new Test node
                            newSetupElement.Add(setup);

                            setupElements.Add(newSetupElement);
                        }
                        count++;
                    }
                }

                //Add new test setups under Template main node
                XElement templateNode = xDoc.Descendants("Template").FirstOrDefault();
                if (templateNode != null)
                {
                    templateNode.Add(setupElements);
                }

                //Add auto fix settings
                foreach (XElement item in (from p in xDoc.Descendants("Setup") select p).ToList())
                {
                    XAttribute autoFixOption = item.Attribute("autoFixOptions");
                    if (autoFixOption != null && !string.IsNullOrEmpty(autoFixOption.Value))
                    {
                        // The attribute names a profile. GetProfileByName logs failures and
                        // returns null, so an unknown name or a failed lookup leaves that Setup
                        // unchanged.
                        ProfileContract autoFix = this.GetProfileByName(autoFixOption.Value);
                        if (autoFix != null)
                        {
                            string correctionXml = autoFix.Xml;
                            XDocument correctionDoc = XDocument.Parse(correctionXml);

                            //create new node for auto fix option
                            XElement afNode = new XElement("AutoFixCorrection");
                            // Only the first DolbySettings is taken. It still belongs to
                            // correctionDoc, so Add places a copy. If there is none, an empty
                            // AutoFixCorrection is still added.
                            XElement dolbySettings = correctionDoc.Descendants("DolbySettings").FirstOrDefault();
                            if (dolbySettings != null)
                            {
                                afNode.Add(dolbySettings);
                            }

                            item.Add(afNode);
                        }
                    }
                }

                // XDocument.ToString emits no XML declaration.
                qcTestsXml = xDoc.ToString();
            }

            return qcTestsXml;
        }

        /// <summary>
        /// To determine if the branch which needs to be deleted from Decoding tree
        /// </summary>
        public bool IsFileReadBranchUnused(int templateId, int fileReadId)
        {
            return ProfileProcess.Instance.IsFileReadBranchUnused(templateId,fileReadId);
        }

        /// <summary>
        /// To determine if the branch which needs to be deleted from Decoding tree
        /// </summary>
        public bool IsDefaultCondBranchUnused(int templateId, int fileReadId)
        {
            return ProfileProcess.Instance.IsDefaultCondBranchUnused(templateId,fileReadId);
        }
        /// <summary>
        /// To determine if the branch which needs to be deleted from Decoding tree
        /// </summary>
        public bool IsAudioLayoutBranchUnused(int templateId, int fileReadId)
        {
            return ProfileProcess.Instance.IsAudioLayoutBranchUnused(templateId,fileReadId);
        }

        /// <summary>
        /// To determine if the branch which needs to be deleted from Decoding tree
        /// </summary>
        public bool IsQCTestsBranchUnused(int templateId, int fileReadId)
        {
            return ProfileProcess.Instance.IsQCTestsBranchUnused(templateId,fileReadId);
        }
    }
}
