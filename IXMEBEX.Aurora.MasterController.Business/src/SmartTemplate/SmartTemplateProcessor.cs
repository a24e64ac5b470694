/*
 * Chooses which template to apply to a media file by testing rules from a smart-template XML. The
 * constructors load the XML, directly or by id through TemplateLogic, and build one
 * MediaFileDetailedInfo for the file, looking up S3 signature and session tokens when the path is
 * HTTP. Every rule node is wrapped in a ConditionedTemplate that shares that file object. The name
 * getters test the rules in order and return the first that applies, throwing when none does.
 */
using System.Collections.Generic;
using System.Xml;
using MediaStreams;
using System;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using System.Linq;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Business.SmartTemplate
{
    public class SmartTemplateProcessor
    {
        List<ConditionedTemplate> templateConditions = new List<ConditionedTemplate>();

        private void Init(string smartTemplateXml, string filePath)
        {
            XmlDocument smartTemplateDoc = new XmlDocument();
            smartTemplateDoc.LoadXml(smartTemplateXml);

            string signatureVersion = "";
            string sessionTokens = "";
          
            // If the credential lookup fails or finds nothing, empty signature and token strings
            // are passed on.
            if (PathExtensions.IsHttp(filePath))
            {
                try
                {
                    string filePathWithoutEncryptedCred = filePath.GetPathWithoutCredentials();
                    S3FilePathCredentialContract s3FilePathCredentialContract =
                        JobLogic.Instance.GetS3FilePathCredentials().Where((x) => filePathWithoutEncryptedCred.Contains(x.BucketName) && filePathWithoutEncryptedCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                    if (s3FilePathCredentialContract != null)
                    {
                        signatureVersion = s3FilePathCredentialContract.SignatureVersion;
                        sessionTokens=s3FilePathCredentialContract.SessionTokens;
                    }
                }
                catch (Exception)
                {                  
                }
            }

            MediaFileDetailedInfo file = new MediaFileDetailedInfo(filePath,signatureVersion, sessionTokens);

            // Rules are gathered by node type rather than document order: UseTemplate, then
            // MoveContainer, then OtherwizeUseTemplate, then OtherwizeMoveContainer. Because
            // evaluation stops at the first match, the Otherwize fallbacks are always tested last.
            XmlNodeList nList = smartTemplateDoc.SelectNodes("/SmartTemplate/UseTemplate");

            foreach (XmlNode n in nList)
            {
                templateConditions.Add(new ConditionedTemplate(file, n));
            }

            nList = smartTemplateDoc.SelectNodes("/SmartTemplate/MoveContainer");

            foreach (XmlNode n in nList)
            {
                templateConditions.Add(new ConditionedTemplate(file, n));
            }

            nList = smartTemplateDoc.SelectNodes("/SmartTemplate/OtherwizeUseTemplate");

            foreach (XmlNode n in nList)
            {
                templateConditions.Add(new ConditionedTemplate(file, n));
            }

            nList = smartTemplateDoc.SelectNodes("/SmartTemplate/OtherwizeMoveContainer");

            foreach (XmlNode n in nList)
            {
                templateConditions.Add(new ConditionedTemplate(file, n));
            }
        }

        public SmartTemplateProcessor(int smartTemplateXmlId, string filePath)
        {
            Init(TemplateLogic.Instance.GetTemplateXML(smartTemplateXmlId), filePath);
        }

        public SmartTemplateProcessor(string smartTemplateXml, string filePath)
        {
            Init(smartTemplateXml, filePath);
        }

        /// <summary>
        /// Returns the first rule that applies; it throws when no rule applies, including when the
        /// XML held no rule nodes.
        /// </summary>
        public string GetActualTemplateName()
        {
            foreach (ConditionedTemplate c in templateConditions)
            {
                if (c.IsTemplateShouldBeUsed())
                {
                    return c.TemplateName;
                }
            }

            throw new Exception("SmartTemplate Invalid: not all code path return value");
        }

        /// <summary>
        /// Also returns the matched node type and a trace made of the ControlFlow text of every
        /// rule tested up to and including the match, each followed by "; ". For example, flows "A"
        /// and "B" with the second rule matching as OtherwizeUseTemplate give "NOT VALID: A; B; ".
        /// The "otherwize" check ignores case.
        /// </summary>
        public string GetActualTemplateName(out string nodeTypeName, out string controlFlow)
        {
            nodeTypeName = string.Empty; string cFlow = "";

            foreach (ConditionedTemplate c in templateConditions)
            {
                if (!string.IsNullOrEmpty(c.ControlFlow))
                {
                    cFlow += c.ControlFlow + "; ";
                }

                if (c.IsTemplateShouldBeUsed())
                {
                    controlFlow = cFlow;
                    if (c.NodeTypeName.ToLower().Contains("otherwize"))
                    {
                        controlFlow = "NOT VALID: " + cFlow;
                    }

                    nodeTypeName = c.NodeTypeName;

                    return c.TemplateName;
                }
            }

            throw new Exception("SmartTemplate Invalid: not all code path return value");
        }

    }
}
