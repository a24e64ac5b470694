/*
 * Checks template and profile XML strings against XSD schemas and an XSLT stylesheet that are
 * stored as resources, and adds ValidationError entries to a list the caller supplies. ValidateXml
 * takes the smart-template path when NewTemplateData.IsSmartTemplate says so. Otherwise it runs
 * the template schema and then the empty-value transform. ValidateProfileXml picks a branch schema
 * by profile type name and always runs the empty-value transform as well. Both schema validators
 * load the XML into an XmlDocument and change the offending nodes inside the validation callback,
 * repeating validation until a pass asks for no rerun. The errors list is the only shared state:
 * ValidateXml clears it first, while ValidateProfileXml only appends to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Xml.Schema;
using System.IO;
using IXMEBEX.Aurora.Shared.Errors;
using System.Xml.XPath;
using System.Xml.Xsl;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;
namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// Every member is static and there are no fields, so calls share nothing except the errors
    /// list passed in.
    /// </summary>
    public class XmlValidation
    {
        /// <summary>
        /// Each accessor below returns raw schema or stylesheet text from the project resources.
        /// The text is parsed only when a validator wraps it in a reader.
        /// </summary>
        private static string TemplateSchema()
        {
            return Resource.templateSchema;
        }

        private static string SmartTemplateSchema()
        {
            return Resource.SmartTemplateScheme;
        }

        /// <summary>
        /// Unlike the other accessors, this one returns the XSLT stylesheet that
        /// ValidateEmptyValues compiles, not a schema.
        /// </summary>
        private static string Transformation()
        {
            return Resource.emptyValues;
        }

        private static string AudioLayoutAndReportingSchema()
        {
            return Resource.branch_AudioLayoutAndReporting;
        }

        private static string AutoFixCorrectionSchema()
        {
            return Resource.branch_AutoFixCorrection;
        }

        private static string DefaultConditionsSchema()
        {
            return Resource.branch_DefaultConditions;
        }

        private static string FileReadConditionsSchema()
        {
            return Resource.branch_FileReadConditions;
        }

        private static string QCTestsSchema()
        {
            return Resource.branch_QCTests;
        }

        private static string ProfileTemplateSchema()
        {
            return Resource.branch_Template;
        }

        // validates all the template XLM
        // return error list if some problems were found
        public static bool ValidateXml(string xml, ref List<ValidationError> errors)
        {
            bool result;

            // Clearing first means the returned list holds only this call's findings. The list is
            // mutated in place and never reassigned.
            errors.Clear();
            try
            {
                // Smart templates go only through the smart-template schema. The empty-value
                // transform is not run for them.
                if (NewTemplateData.IsSmartTemplate(xml))
                {
                    result = ValidateBySmartTemplateScheme(xml, errors);
                }
                else
                {
                    result = ValidateBySchema(xml, errors, TemplateSchema());
                    // The non-short-circuit & makes sure the empty-value check runs and adds its
                    // errors even when schema validation already failed.
                    result = result & ValidateEmptyValues(xml, errors);
                }
            }
            catch (Exception)
            {
                // Any exception lands here, for example malformed XML thrown by LoadXml or a
                // failed schema or stylesheet load. Errors added before the throw stay in the
                // list.
                result = false;
            }

            return result;
        }
        
        // validates the profile XLM
        // return error list if some problems were found
        public static bool ValidateProfileXml(string profileXML, string profileType, ref List<ValidationError> errors)
        {
            bool result = false;

            // Matching is exact and case-sensitive. A profileType that matches no case leaves
            // result false, yet the empty-value check below still runs and may add errors.
            switch (profileType)
            {
                case "AudioLayoutAndReporting":
                    result = ValidateBySchema(profileXML, errors, AudioLayoutAndReportingSchema());
                    break;

                case "AutoFixCorrection":
                    result = ValidateBySchema(profileXML, errors, AutoFixCorrectionSchema());
                    break;

                case "DefaultConditions":
                    result = ValidateBySchema(profileXML, errors, DefaultConditionsSchema());
                    break;

                case "FileReadConditions":
                    result = ValidateBySchema(profileXML, errors, FileReadConditionsSchema());
                    break;

                case "QCTests":
                    result = ValidateBySchema(profileXML, errors, QCTestsSchema());
                    break;

                case "Template":
                    result = ValidateBySchema(profileXML, errors, ProfileTemplateSchema());
                    break;
            }

            // The non-short-circuit & again makes the empty-value errors get collected even after
            // a schema failure.
            result = result & ValidateEmptyValues(profileXML, errors);

            return result;
        }

        /// <summary>
        /// Removes each invalid attribute or element so that the next validation pass sees a
        /// smaller document. It returns false if any pass raised an error, and every error it
        /// records has an empty testId.
        /// </summary>
        private static bool ValidateBySmartTemplateScheme(string xml, List<ValidationError> errors) 
        {
            bool isValid = true;
            bool newError;

            // load document
            XmlDocument doc = new XmlDocument();
            // A null resolver stops external entities and DTDs from being fetched during load.
            doc.XmlResolver = null;
            // A malformed string throws XmlException here, which reaches the catch in ValidateXml.
            doc.LoadXml(xml);
            // A null target namespace makes the schema's own targetNamespace apply.
            doc.Schemas.Add(null, new XmlTextReader(new StringReader(SmartTemplateSchema())));

            // Each invalid node is removed and validation is repeated. Each pass removes at least
            // one node, so the loop ends.
            do
            {
                newError = false;

                // d refers to the same document as doc, so nodes removed in one pass stay removed
                // in later passes.
                XmlDocument d = doc;
                // validate
                d.Validate(delegate(object sender, ValidationEventArgs args)
                {
                    if (args.Severity == XmlSeverityType.Error) 
                    {
                        // mark as invalid
                        isValid = false;

                        // obtain source object
                        XmlNode sourceNode = (XmlNode)((XmlSchemaValidationException)args.Exception).SourceObject;
                        string attrName = "";
                        string elemName = "";
                        // For a source node of any other type, both names stay empty and nothing
                        // is removed from the document.
                        if (sourceNode.NodeType == XmlNodeType.Attribute) 
                        {
                            attrName = sourceNode.Name;
                            elemName = ((XmlAttribute)sourceNode).OwnerElement.Name;                            
                            
                            // remove incorrect attribute and rerun the validation
                            ((XmlAttribute)sourceNode).OwnerElement.RemoveAttribute(attrName);
                        }
                        else if (sourceNode.NodeType == XmlNodeType.Element) 
                        {
                            elemName = ((XmlElement)sourceNode).Name;
                            
                            // remove incorrect element and rerun the validation
                            if (sourceNode.ParentNode != null)
                            {
                                sourceNode.ParentNode.RemoveChild(sourceNode);
                            }
                        }

                        // add error to the collection
                        errors.Add(new ValidationError() 
                            { 
                                testId = "", 
                                elementName = elemName, 
                                attributeName = attrName, 
                                type = ErrorType.XMLError 
                            });

                        // Every error requests another pass, so the loop ends only after a pass
                        // that raises no errors.
                        newError = true;

                        EventLogger.WriteToEventLog(args.Message, "Smart template validation", 
                            EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);
                    }
                });

            } while (newError);  // rerun validation while there are errors
                                                
            return isValid;
        }

        // validates the XLM with the specified schema
        // return error list if some problems were found
        private static bool ValidateBySchema(string xml, List<ValidationError> errors, string xmlSchema)
        {
            // Unlike the smart-template path, this validator repairs the document instead of
            // deleting elements. Broken attributes are removed, and broken time attributes or
            // elements get the text "1". A repair that finds the value already "1" cancels the
            // rerun.
            bool isValid = true;
            bool newError;
            
            // load document
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            doc.Schemas.Add(null, new XmlTextReader(new StringReader(xmlSchema)));

            do
            {
                newError = false;

                XmlDocument d = doc;
                // validate
                d.Validate(delegate(object sender, ValidationEventArgs args)
                {             
                    if (args.Severity == XmlSeverityType.Error) 
                    {
                        // mark as invalid
                        isValid = false;

                        // obtain source object
                        XmlNode sourceNode = (XmlNode)((XmlSchemaValidationException)args.Exception).SourceObject;
                        string attrName = "";
                        // parentNode ends up as the element that owns the problem: the attribute's
                        // owner element, or the element itself.
                        XmlElement parentNode = null;
                        if (sourceNode.NodeType == XmlNodeType.Attribute)
                        {
                            attrName = sourceNode.Name;
                            parentNode = ((XmlAttribute)sourceNode).OwnerElement;
                        }
                        else if (sourceNode.NodeType == XmlNodeType.Element)
                        {
                            parentNode = (XmlElement)sourceNode;
                        }
                        
                        // verify that we work with setup element and don't process Template itself
                        if (parentNode != null && parentNode.Name != "Template")
                        {
                            // try to get the ID
                            string testId = "0";
                            // testId comes from an id on the element itself when it is a Setup, or
                            // else from its parent Setup's id. For example, an invalid attribute
                            // on a child of <Setup id="7"> gives testId "7". Anything else keeps
                            // "0".
                            if (parentNode.Name == "Setup") 
                            {
                                // setup 
                                if (parentNode.HasAttribute("id")) 
                                {
                                    testId = parentNode.Attributes["id"].Value;
                                }
                            }
                            else if (parentNode.ParentNode.Name == "Setup") 
                            { 
                                // child of setup test
                                if (parentNode.ParentNode.Attributes["id"] != null)
                                {
                                    testId = parentNode.ParentNode.Attributes["id"].Value;
                                }
                            }

                            // dump real errors (not about stream AVC QR, FFT etc. tags)
                            if (testId != "0") 
                            {
                                // add error to the collection
                                errors.Add(new ValidationError() { testId = testId, elementName = parentNode.Name, attributeName = attrName, type = ErrorType.XMLError });
                            }

                            // The rerun is requested even when the error was not added to the
                            // list, so "0"-id errors are still logged and repaired.
                            newError = true;

                            EventLogger.WriteToEventLog(args.Message, "Template validation",
                                EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                            // remove broken attribute only
                            if (attrName.Length > 0)
                            {
                                // Time attributes are overwritten with "1" rather than removed. If
                                // a value is already "1" and still invalid, newError is cleared.
                                // That also cancels a rerun requested by an earlier error in the
                                // same pass.
                                switch (attrName)
                                {
                                    case "HRS":
                                    case "MIN":
                                    case "SEC":
                                    case "MSC":
                                        // time component (just set it, to ensure the content 
                                        if (sourceNode.InnerText != "1")
                                        {
                                            sourceNode.InnerText = "1";
                                        }
                                        else
                                        {
                                            newError = false;
                                        }
                                        break;

                                    default:
                                        // remove broken attribute 
                                        parentNode.RemoveAttribute(attrName);
                                        break;
                                }
                            }
                            else
                            {
                                // set the value for a broken element
                                if (parentNode.InnerText != "1")
                                {
                                    // An invalid element's whole content is replaced with "1". If
                                    // it is already "1", the rerun is cancelled so the loop cannot
                                    // repeat on the same error.
                                    parentNode.InnerText = "1";
                                }
                                else
                                {
                                    newError = false;
                                }
                            }
                        }
                    }
                });    

            } while (newError);  // rerun validation while there are errors
                                                
            return isValid;
        }

        // validate the specified Setup element for EMPTY conditions (all the sub elements are empty)
        // return error list if some problems were found
        private static bool ValidateEmptyValues(string xml, List<ValidationError> errors)
        {
            // The stylesheet is applied to the original xml string, not to the document repaired
            // by the schema validators. Its findings therefore do not depend on those repairs.
            bool isValid = true;
         
            // create transformation
            XslCompiledTransform xslt = new XslCompiledTransform();
            xslt.Load(new XmlTextReader(new StringReader(Transformation())));

            // transform to errors
            StringBuilder resultBuilder = new StringBuilder();
            // The writer fills resultBuilder. It must be closed before the builder is read, so
            // that buffered output is flushed.
            XmlWriter resultWriter = XmlWriter.Create(new StringWriter(resultBuilder));
            XmlReader reader = System.Xml.XmlReader.Create(new StringReader(xml));
            xslt.Transform(reader, null, resultWriter);
            resultWriter.Close();

            // The transform output has to be a well-formed document with one root, or LoadXml
            // throws.
            XmlDocument resultDoc = new XmlDocument();
            resultDoc.LoadXml(resultBuilder.ToString());

            // Each child of the result root is one error record. A record without a testId
            // attribute throws when it is read.
            foreach (XmlElement obj in resultDoc.DocumentElement)
            {
                // error obtained - need to process it
                errors.Add(new ValidationError()
                {
                    testId = obj.Attributes["testId"].Value,
                    elementName = obj.Attributes["elementName"] != null ? obj.Attributes["elementName"].Value : "Setup",
                    attributeName = obj.Attributes["itemName"] != null ? obj.Attributes["itemName"].Value : "",
                    type = (obj.Attributes["type"] != null && (obj.Attributes["type"].Value == "OnlyOneCanBeSet") ? ErrorType.SemanticError_OnlyOneCanBeSet : ErrorType.SemanticError_NeedAtLeastOne),
                });

                // Any record at all makes the check fail, even when its type is not recognised.
                isValid = false;
            }

            return isValid;
        }

     }
}
