/*
 * Reads profile ids and XML from the tbl_Profile and tbl_ProfileTemplate tables through the
 * inherited DataAccess helpers, rewrites template XML strings passed by ref, and writes an XML
 * string back by id through UpdateXml. The default-conditions and QC-test rewrites both fold the
 * older per-severity occurrence limits (info, warning, error, abort, stop-test) into the highest
 * severity limit plus a new LimitReachedAction element, using max and min with -1 read as int_Max,
 * meaning unlimited. modifyQcTest calls modifyTestParameters for each Setup to add, rename or drop
 * attributes by setup id. The modify methods report through their bool result whether they changed
 * the XML. modifydefaultConditionBasedOnQCTests needs the QC XML while it still carries the
 * TransientFilterToLuminance attribute, because modifyQcTest removes that attribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using System.Xml;


namespace AuroraTemplateUpgrader
{
    /// <summary>
    /// Database Handler
    /// </summary>
    public class DatabaseHandler : DataAccess
    {
        /// <summary>
        /// Stands for "unlimited" while limits are compared: -1 (and 0 for abort) is mapped to this
        /// value so that max ranks an unlimited count highest and min never picks it over a real
        /// count. It is turned back into "-1" when written to the XML.
        /// </summary>
        public const int int_Max = System.Int32.MaxValue;
        #region public Methods

        /// <summary>
        /// Returns the first column of every tbl_Profile row with the given profile type, as boxed
        /// values in the types the data provider returns. On any exception the message is logged
        /// and whatever was collected so far is returned, which can be an empty list.
        /// </summary>
        public ArrayList ListAllIDs(int profileTypeId)
        {
            LogFile.Instance.WriteToLogFile("Listing all ID's based on ProfileTypeID, ID = " + profileTypeId);
            DataSet ds = new DataSet();
            ArrayList arrList = new ArrayList();
            // profileTypeId is an int, so only digits (and a minus sign) can reach the
            // concatenated SQL.
            string commandString = "SELECT Id FROM tbl_Profile WHERE ProfileTypeId = " + profileTypeId;
            try
            {
                ds = this.executeQuery(commandString);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    // Reads by column position rather than by name, so the select list must keep
                    // Id as its only or first column.
                    arrList.Add(dr[ds.Tables[0].Columns[0]]);

                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers cannot tell an empty table apart
                // from a failed query.
                LogFile.Instance.WriteToLogFile("Database table tbl_Profile is empty, or exception is : " + e);
            }
            return arrList;
        } // end public ArrayList listAllIDs();

        /// <summary>
        /// Returns the Xml column of the profile whose Id matches. The caller must pass an id that
        /// exists: the row read comes after the try block, so an empty result, or the empty DataSet
        /// left after a failed query, throws to the caller.
        /// </summary>
        public string GetXml(string id)
        {
            LogFile.Instance.WriteToLogFile("Reading Xml with ID = " + id);
            DataSet ds = new DataSet();
            string xml;
            long idValue;
            // A string that does not parse as a long becomes the SQL literal NULL, and "Id=NULL"
            // matches no row. For example "42" gives "WHERE Id=42" and "4x" gives "WHERE Id=NULL".
            string commandString = "SELECT Xml FROM tbl_Profile WHERE Id=" + (long.TryParse(id, out idValue) ? idValue.ToString() : "NULL");
            try
            {
                ds = this.executeQuery(commandString);
            }
            catch (Exception e)
            {
                LogFile.Instance.WriteToLogFile("Database table tbl_Profile is empty, or exception is : " + e);
            }

            // Rows[0] is the first matching row; ToString turns a database NULL into an empty
            // string.
            xml = ds.Tables[0].Rows[0]["Xml"].ToString();
            return xml;

        } // end public string getXml(string id);

        /// <summary>
        /// Overwrites the Xml column of the row with this id and passes on the bool that
        /// executeNonQuery reports.
        /// </summary>
        public Boolean UpdateXml(string id, string xml)
        {
            LogFile.Instance.WriteToLogFile("Updating Xml with ID = " + id);

            // Both values are sent as named parameters, so the xml text is never spliced into the
            // SQL string.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("@idVal", id);
            parameters.Add("@xmlVal", xml);

            string commandString = "Update tbl_Profile set Xml = @xmlVal where Id = @idVal";

            return this.executeNonQuery(commandString, parameters);

        } // end public Boolean updateXML(string xml);

        /// <summary>
        /// Returns the four template profile id columns of tbl_ProfileTemplate as a DataSet. On an
        /// exception the message is logged and the DataSet is returned as it stood at that point.
        /// </summary>
        public DataSet ListAllProfileTemplate()
        {
            LogFile.Instance.WriteToLogFile("Listing all Id's from table tbl_ProfileTemplate");
            string commandString = "SELECT ProfileDefaultid,ProfileAudioReportId,ProfileFileReadId,ProfileQcTestsId FROM tbl_ProfileTemplate";

            DataSet ds = new DataSet();

            try
            {
                ds = this.executeQuery(commandString);
                // The adapter uses the inherited connection field and fills the same DataSet under
                // the table name tbl_ProfileTemplate.
                MySqlDataAdapter adapter = new MySqlDataAdapter(commandString, this.connection);
                adapter.Fill(ds, "tbl_ProfileTemplate");

            }
            catch (Exception e)
            {
                LogFile.Instance.WriteToLogFile("Database table tbl_ProfileTemplate is empty : " + e);
            }

            return ds;
        } // end public DataSet ListAllProfileTemplate()


        public Boolean modifyautoFix(ref string autoFixxml)
        {
            LogFile.Instance.WriteToLogFile("Modifying AutoFix Xml");
            bool flag = false;
            return flag;
        }

        public Boolean modifyreadCondition(ref string readCondxml)
        {
            LogFile.Instance.WriteToLogFile("Modifying File Read Condition Default Xml");
            bool flag = false;

            return flag;
        }
        /// <summary>
        /// Rewrites the /Template/Default section in defCondxml. Unless a
        /// TemplateLimitReachedAction element is already present, the info, warning and error
        /// limits are merged with the abort and stop-test limits, the highest severity limit is
        /// replaced by the effective limit, a TemplateLimitReachedAction code is added, and the
        /// abort and stop-test elements are removed. A missing TemplateApplyFilterToLuminance is
        /// added as "No". The string is replaced and true returned only if either change was made.
        /// There is no try block, so malformed XML or a missing /Template/Default element throws to
        /// the caller.
        /// </summary>
        public Boolean modifydefaultCondition(ref string defCondxml)
        {
            LogFile.Instance.WriteToLogFile("Modifying Default Conditions Default Xml");

            // idvalues carries the parsed limits and flagdefaultCondition between the scanning
            // pass and the rewriting pass. databaseHandler is used only to call max and min.
            Idvalue idvalues = new Idvalue();
            DatabaseHandler databaseHandler   =new DatabaseHandler();
            XmlDocument xmlDoc  = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // The forward reader only scans for the values; all edits are made on xmlDoc, which is
            // loaded from the same string.
            XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(defCondxml));
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            //read the xml string and add the regarding nodes to the temporary nodetable
            xmlDoc.LoadXml(defCondxml);
            // The if blocks below test the node the reader stands on in turn, and
            // ReadElementString moves the reader past the element it reads.
            while (reader.Read()) // Read until end of file
            {


                if (reader.NodeType == XmlNodeType.Element && reader.Name == "TemplateInfoUntilOccurences")
                {
                    // Convert.ToInt32 throws on non-numeric text, for example an empty element. -1
                    // means unlimited and becomes int_Max.
                    idvalues.TemplateInfoUntilOccurences = Convert.ToInt32(reader.ReadElementString());
                    if (idvalues.TemplateInfoUntilOccurences == -1)
                    {
                        idvalues.TemplateInfoUntilOccurences = int_Max;
                    }
                }
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "TemplateWarningUntilOccurences")
                {
                    idvalues.TemplateWarningUntilOccurences = Convert.ToInt32(reader.ReadElementString());
                    if (idvalues.TemplateWarningUntilOccurences == -1)
                    {
                        idvalues.TemplateWarningUntilOccurences = int_Max;
                    }
                }
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "TemplateErrorUntilOccurences")
                {
                    idvalues.TemplateErrorUntilOccurences = Convert.ToInt32(reader.ReadElementString());
                    if (idvalues.TemplateErrorUntilOccurences == -1)
                    {
                        idvalues.TemplateErrorUntilOccurences = int_Max;

                    }

                }
                // Meeting this element means the section already has the newer layout, so the flag
                // is cleared and scanning stops with the remaining limits unread.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "TemplateLimitReachedAction")
                {
                    idvalues.flagdefaultCondition = false; //flag added to indicate that no changes to be made to defaultconditions
                    break;
                }

                // For abort, 0 as well as -1 counts as unlimited, so an abort limit of 0 can never
                // be chosen as the minimum.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "TemplateAbortUntilOccurences")
                {
                    idvalues.TemplateAbortUntilOccurences = Convert.ToInt32(reader.ReadElementString());
                    if (idvalues.TemplateAbortUntilOccurences == -1 || idvalues.TemplateAbortUntilOccurences == 0)
                    {
                        idvalues.TemplateAbortUntilOccurences = int_Max;
                    }

                }

                if (reader.NodeType == XmlNodeType.Element && reader.Name == "TemplateStopTestAfterOccurences")
                {
                    idvalues.TemplateStopTestAfterOccurences = Convert.ToInt32(reader.ReadElementString());
                    if (idvalues.TemplateStopTestAfterOccurences == -1)
                    {
                        idvalues.TemplateStopTestAfterOccurences = int_Max;

                    }
                }

            }// end while (read())
            // The reader is closed before the rewrite; xmlDoc holds its own copy of the content.
            reader.Close();

            XmlNode newnode;
            /* only if flag is true , else no changes to be made to defaultCondition*/
            if (idvalues.flagdefaultCondition)
            {
                // get the maximum val out of three and minimum of four in odred to update the existing values and add new element node
                idvalues.maxval = databaseHandler.max(idvalues.TemplateInfoUntilOccurences, idvalues.TemplateWarningUntilOccurences, idvalues.TemplateErrorUntilOccurences);
                // severityparam keeps the original maximum, because the branches below may
                // overwrite the severity field that held it. Example: info 5, warning 10, error -1
                // (int_Max), abort 3, stop 7 gives maxval int_Max and minval min(int_Max, 3, 7) =
                // 3.
                int severityparam = idvalues.maxval;
                idvalues.minval = databaseHandler.min(severityparam, idvalues.TemplateAbortUntilOccurences, idvalues.TemplateStopTestAfterOccurences);
                // The new element is inserted directly after TemplateErrorUntilOccurences;
                // InsertAfter with a null reference node would place it first under Default.
                newnode = xmlDoc.CreateElement("TemplateLimitReachedAction");
                // Both paths must exist, otherwise parentnode is null and the insert throws.
                XmlNode parentnode = xmlDoc.SelectSingleNode("/Template/Default");
                XmlNode childnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateErrorUntilOccurences");
                //add new element
                parentnode.InsertAfter(newnode, childnode);
                // modify the inforuntil, warninguntil & erroruntil nodes and remove abortuntil and stoptestafter nodes
                if (idvalues.maxval == idvalues.TemplateInfoUntilOccurences)
                {

                    // Only the first severity equal to maxval, checked in the order info, warning,
                    // error, is rewritten. In the example above error holds int_Max, so
                    // TemplateErrorUntilOccurences becomes 3. If every limit is unlimited, the
                    // matched node is written back as "-1".
                    if (idvalues.minval == int_Max)
                    {
                        XmlNode TemplateInfoUntilOccurencesnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateInfoUntilOccurences");
                        TemplateInfoUntilOccurencesnode.InnerText = "-1";
                    }
                    else
                    {
                        idvalues.TemplateInfoUntilOccurences = idvalues.minval;
                        XmlNode TemplateInfoUntilOccurencesnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateInfoUntilOccurences");
                        TemplateInfoUntilOccurencesnode.InnerText = idvalues.TemplateInfoUntilOccurences.ToString();
                    }

                }
                else if (idvalues.maxval == idvalues.TemplateWarningUntilOccurences)
                {
                    if (idvalues.minval == int_Max)
                    {
                        XmlNode TemplateWarningUntilOccurencesnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateWarningUntilOccurences");
                        TemplateWarningUntilOccurencesnode.InnerText = "-1";

                    }
                    else
                    {
                        idvalues.TemplateWarningUntilOccurences = idvalues.minval;
                        XmlNode TemplateWarningUntilOccurencesnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateWarningUntilOccurences");
                        TemplateWarningUntilOccurencesnode.InnerText = idvalues.TemplateWarningUntilOccurences.ToString();

                    }
                }
                else if (idvalues.maxval == idvalues.TemplateErrorUntilOccurences)
                {
                    if (idvalues.minval == int_Max)
                    {
                        XmlNode TemplateErrorUntilOccurencesnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateErrorUntilOccurences");
                        TemplateErrorUntilOccurencesnode.InnerText = "-1";
                    }
                    else
                    {
                        idvalues.TemplateErrorUntilOccurences = idvalues.minval;
                        XmlNode TemplateErrorUntilOccurencesnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateErrorUntilOccurences");
                        TemplateErrorUntilOccurencesnode.InnerText = idvalues.TemplateErrorUntilOccurences.ToString();
                    }

                }
                //update new element with val
                if (idvalues.maxval == idvalues.minval && idvalues.minval == int_Max)
                {
                    // Code 0: all five limits were unlimited, for example every one -1.
                    XmlNode limitnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateLimitReachedAction");
                    limitnode.InnerText = "0";
                }
                else if (idvalues.minval == severityparam || idvalues.minval == idvalues.TemplateAbortUntilOccurences)
                {
                    // Code 1: the effective limit is the severity limit itself or the abort limit.
                    // In the example, minval 3 equals the abort value, so this code is written.
                    XmlNode limitnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateLimitReachedAction");
                    limitnode.InnerText = "1";
                }
                else if (idvalues.minval == idvalues.TemplateStopTestAfterOccurences)
                {
                    // Code 2: only the stop-test limit was lowest. Example: info 2, warning 4,
                    // error 6, abort -1, stop 5 gives minval 5, error becomes 5 and the code is 2.
                    XmlNode limitnode = xmlDoc.SelectSingleNode("/Template/Default/TemplateLimitReachedAction");
                    limitnode.InnerText = "2";
                }
                //remove the abortuntill and stoptest after nodes

                XmlElement abortuntill = (XmlElement)xmlDoc.SelectSingleNode("/Template/Default/TemplateAbortUntilOccurences");
                // The abort and stop-test values now live in the rewritten severity limit and the
                // action code, so their elements are dropped.
                if (abortuntill != null)
                    abortuntill.ParentNode.RemoveChild(abortuntill);

                XmlElement stoptestafter = (XmlElement)xmlDoc.SelectSingleNode("/Template/Default/TemplateStopTestAfterOccurences");
                if (stoptestafter != null)
                    stoptestafter.ParentNode.RemoveChild(stoptestafter);

               }
            // This step runs whether or not the limits were rewritten, so a section that already
            // has the newer layout can still gain the luminance setting.
            bool FlagAddTestApplyFilterToLum = false;
            XmlElement FilterToLumNode = (XmlElement)xmlDoc.SelectSingleNode("/Template/Default/TemplateApplyFilterToLuminance");
            if (FilterToLumNode == null)
            {
                XmlElement node = xmlDoc.CreateElement("TemplateApplyFilterToLuminance");
                node.InnerText = "No";
                XmlNode parentInfoNodeNode = xmlDoc.SelectSingleNode("/Template/Default");
                parentInfoNodeNode.AppendChild(node);
                FlagAddTestApplyFilterToLum = true;
            }

            // defCondxml is left untouched when nothing changed, so the caller can skip the
            // database write.
            bool flag = false;
            if (idvalues.flagdefaultCondition || FlagAddTestApplyFilterToLum)
            {
                // OuterXml serializes without the whitespace that LoadXml dropped, so the stored
                // text can differ in layout from the input.
                defCondxml = xmlDoc.OuterXml;
               
                flag = true;

            }
            return flag;
        } // End DefaultConditions
        /// <summary>
        /// Sets TemplateApplyFilterToLuminance to "Yes" in the default conditions (adding it if
        /// missing) when the QC test XML has a Setup with id 4026 that carries a
        /// TransientFilterToLuminance attribute, whatever that attribute's value. Otherwise it
        /// returns false and leaves both strings unchanged. qcTestsxml is only read.
        /// </summary>
        public bool modifydefaultConditionBasedOnQCTests(ref string defCondxml, ref string qcTestsxml)
        {
            bool val = false;

            LogFile.Instance.WriteToLogFile("Modifying Default Conditions Default Xml based on qc tests xml");
              XmlDocument xmlDocumentdefCond = new XmlDocument();
            xmlDocumentdefCond.XmlResolver = null;
            // Whitespace is kept on both documents so the rewritten defCondxml keeps its original
            // layout apart from the change.
            xmlDocumentdefCond.PreserveWhitespace = true;
            XmlDocument xmlDocumentQcTests = new XmlDocument();
            xmlDocumentQcTests.XmlResolver = null;
            xmlDocumentQcTests.PreserveWhitespace = true;

            try
            {
                xmlDocumentdefCond.LoadXml(defCondxml);
                xmlDocumentQcTests.LoadXml(qcTestsxml);

                // The attribute check is needed because modifyQcTest removes this attribute; QC
                // XML that has already passed through it will not trigger the change.
                XmlNode xmlNodeQcTest = xmlDocumentQcTests.SelectSingleNode("/Template/Test/Setup[@id='4026']");
                if (xmlNodeQcTest != null)
                {
                    XmlAttribute xmlAttributeNode = xmlNodeQcTest.Attributes["TransientFilterToLuminance"];
                    if (xmlAttributeNode != null)
                    {
                        XmlNode xmlNodeApplyFilterToLuminance = xmlDocumentdefCond.SelectSingleNode("/Template/Default/TemplateApplyFilterToLuminance");
                        if (xmlNodeApplyFilterToLuminance != null)
                        {
                            xmlNodeApplyFilterToLuminance.InnerText = "Yes";
                        }
                        else
                        {
                            XmlElement xmlElement = xmlDocumentdefCond.CreateElement("TemplateApplyFilterToLuminance");
                            xmlElement.InnerText = "Yes";
                            XmlNode parentInfoNodeNode = xmlDocumentdefCond.SelectSingleNode("/Template/Default");
                            parentInfoNodeNode.AppendChild(xmlElement);
                        }
                        // The string is replaced only on this path, so a false result means
                        // defCondxml was not touched.
                        defCondxml = xmlDocumentdefCond.OuterXml;
                        val = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or lookup exception ends in a false result with the stack trace
                // logged, and defCondxml is left as it was.
                val = false;
                LogFile.Instance.WriteToLogFile("Modify Default conditions based on QC Tests xml failed" + ex.StackTrace);
            }
            return val;
        }


        /// <summary>
        /// Updates the attributes of one Setup element according to its id attribute.
        /// setupAttributeMofifiedFlag is only ever set to true, never reset, so one flag passed by
        /// the caller across a loop ends up true if any setup changed. The setup must have an id
        /// attribute, or reading its Value throws.
        /// </summary>
        public void modifyTestParameters(XmlNode setup, XmlDocument xmlDoc, ref bool setupAttributeMofifiedFlag)
        {
            string setupID = setup.Attributes["id"].Value;

            // Ids not listed fall to the default case and are left unchanged.
            switch (setupID)
            {
                case "6003.005":
                    // The new attribute is added only when targetLUSpread exists and is placed
                    // right after it, with a value of "1.0".
                    if (setup.Attributes["targetLUSpreadNegative"] == null && setup.Attributes["targetLUSpread"] != null)
                    {
                        XmlAttribute targetLUSpreadNegativeAttribute = xmlDoc.CreateAttribute("targetLUSpreadNegative");
                        targetLUSpreadNegativeAttribute.Value = "1.0";
                        setup.Attributes.InsertAfter(targetLUSpreadNegativeAttribute, setup.Attributes["targetLUSpread"]);
                        setupAttributeMofifiedFlag = true;
                    }

                    // The service pair is added only when both attributes are missing; if either
                    // one exists, neither is added. Both are inserted after id, so the second
                    // insert lands first: the result reads id, ServiceType_ForTest="Any",
                    // ServiceList_ForTest="*".
                    if (setup.Attributes["ServiceList_ForTest"] == null && setup.Attributes["ServiceType_ForTest"] == null)
                    {
                        XmlAttribute serviceType = xmlDoc.CreateAttribute("ServiceList_ForTest");
                        serviceType.Value = "*";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        serviceType = xmlDoc.CreateAttribute("ServiceType_ForTest");
                        serviceType.Value = "Any";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }

                    // truePeak is dropped from this setup type whatever its value.
                    if (setup.Attributes["truePeak"] != null)
                    {
                        setup.Attributes.Remove(setup.Attributes["truePeak"]);
                        setupAttributeMofifiedFlag = true;
                    }
                    break;

                case "5006":
                    // Each missing tolerance is added as "0" right after id; because each insert
                    // goes directly after id, the last one inserted ends up first.
                    if (setup.Attributes["tolerance_aud_bps"] == null)
                    {
                        XmlAttribute toleranceAudBpsAttribute = xmlDoc.CreateAttribute("tolerance_aud_bps");
                        toleranceAudBpsAttribute.Value = "0";
                        setup.Attributes.InsertAfter(toleranceAudBpsAttribute, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }

                    if (setup.Attributes["tolerance_aud_negative_bps"] == null)
                    {
                        XmlAttribute toleranceAudNegativeBpsAttribute = xmlDoc.CreateAttribute("tolerance_aud_negative_bps");
                        toleranceAudNegativeBpsAttribute.Value = "0";
                        setup.Attributes.InsertAfter(toleranceAudNegativeBpsAttribute, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }

                    if (setup.Attributes["ServiceList_ForTest"] == null && setup.Attributes["ServiceType_ForTest"] == null)
                    {
                        XmlAttribute serviceType = xmlDoc.CreateAttribute("ServiceList_ForTest");
                        serviceType.Value = "*";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        serviceType = xmlDoc.CreateAttribute("ServiceType_ForTest");
                        serviceType.Value = "Any";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }
                    break;

                case "3009":
                    // Same pattern as the 5006 case with tolerance_bps and tolerance_negative_bps,
                    // but no service pair is added for this id.
                    if (setup.Attributes["tolerance_bps"] == null)
                    {
                        XmlAttribute toleranceBpsAttribute = xmlDoc.CreateAttribute("tolerance_bps");
                        toleranceBpsAttribute.Value = "0";
                        setup.Attributes.InsertAfter(toleranceBpsAttribute, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }

                    if (setup.Attributes["tolerance_negative_bps"] == null)
                    {
                        XmlAttribute toleranceNegativeBpsAttribute = xmlDoc.CreateAttribute("tolerance_negative_bps");
                        toleranceNegativeBpsAttribute.Value = "0";
                        setup.Attributes.InsertAfter(toleranceNegativeBpsAttribute, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }
                    break;

                case "6002":
                    // useAll is replaced by useOnlyChannels="Any". Only when useAll is absent is
                    // useOnlyAllChannels replaced by useOnlyChannels="All"; if both exist,
                    // useOnlyAllChannels is left in place.
                    if (setup.Attributes["useAll"] != null)
                    {
                        XmlAttribute attributeToBeRemoved = setup.Attributes["useAll"];
                        setup.Attributes.Remove(attributeToBeRemoved);
                        XmlAttribute useAllChannels = xmlDoc.CreateAttribute("useOnlyChannels");
                        useAllChannels.Value = "Any";
                        setup.Attributes.InsertAfter(useAllChannels, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }
                    else
                    {
                        if (setup.Attributes["useOnlyAllChannels"] != null)
                        {
                            XmlAttribute attributeToBeRemoved = setup.Attributes["useOnlyAllChannels"];
                            setup.Attributes.Remove(attributeToBeRemoved);
                            XmlAttribute useAllChannels = xmlDoc.CreateAttribute("useOnlyChannels");
                            useAllChannels.Value = "All";
                            setup.Attributes.InsertAfter(useAllChannels, setup.Attributes["id"]);
                            setupAttributeMofifiedFlag = true;
                        }

                    }

                    if (setup.Attributes["ServiceList_ForTest"] == null && setup.Attributes["ServiceType_ForTest"] == null)
                    {
                        XmlAttribute serviceType = xmlDoc.CreateAttribute("ServiceList_ForTest");
                        serviceType.Value = "*";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        serviceType = xmlDoc.CreateAttribute("ServiceType_ForTest");
                        serviceType.Value = "Any";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }
                    break;

                case "6017":

                    // Same rename pattern as the 6002 case: muteOnAnyChannel becomes
                    // muteOnSpecificChannels="Any", otherwise muteOnAllChannels becomes "All".
                    if (setup.Attributes["muteOnAnyChannel"] != null)
                    {
                        XmlAttribute attributeToBeRemoved = setup.Attributes["muteOnAnyChannel"];
                        setup.Attributes.Remove(attributeToBeRemoved);
                        XmlAttribute muteSpecificChannels = xmlDoc.CreateAttribute("muteOnSpecificChannels");
                        muteSpecificChannels.Value = "Any";
                        setup.Attributes.InsertAfter(muteSpecificChannels, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }
                    else
                    {
                        if (setup.Attributes["muteOnAllChannels"] != null)
                        {
                            XmlAttribute attributeToBeRemoved = setup.Attributes["muteOnAllChannels"];
                            setup.Attributes.Remove(attributeToBeRemoved);
                            XmlAttribute muteSpecificChannels = xmlDoc.CreateAttribute("muteOnSpecificChannels");
                            muteSpecificChannels.Value = "All";
                            setup.Attributes.InsertAfter(muteSpecificChannels, setup.Attributes["id"]);
                            setupAttributeMofifiedFlag = true;
                        }

                    }
                    if (setup.Attributes["ServiceList_ForTest"] == null && setup.Attributes["ServiceType_ForTest"] == null)
                    {
                        XmlAttribute serviceType = xmlDoc.CreateAttribute("ServiceList_ForTest");
                        serviceType.Value = "*";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        serviceType = xmlDoc.CreateAttribute("ServiceType_ForTest");
                        serviceType.Value = "Any";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }
                    break;

                // These ids only gain the service pair when both of its attributes are missing.
                case "6003.009":
                case "6003.013":
                case "6003.001":
                case "6005":
                case "5011":
                case "2026":
                case "6003.010":
                    if (setup.Attributes["ServiceList_ForTest"] == null && setup.Attributes["ServiceType_ForTest"] == null)
                    {
                        XmlAttribute serviceType = xmlDoc.CreateAttribute("ServiceList_ForTest");
                        serviceType.Value = "*";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        serviceType = xmlDoc.CreateAttribute("ServiceType_ForTest");
                        serviceType.Value = "Any";
                        setup.Attributes.InsertAfter(serviceType, setup.Attributes["id"]);
                        setupAttributeMofifiedFlag = true;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Rewrites every /Template/Test/Setup in qcListxml. Each setup first passes through
        /// modifyTestParameters. If no TestLimitReachedAction element exists anywhere yet, each
        /// setup also gains one, its limits are merged as in modifydefaultCondition, and its abort
        /// and stop-test elements are removed. Finally the TransientFilterToLuminance attribute is
        /// removed from Setup 4026. qcListxml is replaced by the serialized document on every run
        /// that does not throw, even when false is returned.
        /// </summary>
        public bool modifyQcTest(ref string qcListxml)
        {
            LogFile.Instance.WriteToLogFile("Modifying Qc Test Tests Xml");
            Idvalue idvalues = new Idvalue();
            DatabaseHandler databaseHandler  = new DatabaseHandler();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // The reader makes one pass over the whole string to decide which layout it holds
            // before the DOM is loaded.
            XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(qcListxml));
            reader.XmlResolver = null;
            reader.WhitespaceHandling = WhitespaceHandling.None;
            while (reader.Read()) // Read until end of file
            {
                // A single TestLimitReachedAction anywhere marks the whole document as already in
                // the newer layout, so no setup has its limits rewritten.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "TestLimitReachedAction")
                {
                    idvalues.flagQcTest = false;
                    break;
                }
            }
            reader.Close();
            // Loaded without PreserveWhitespace, so insignificant whitespace is dropped from the
            // serialized result.
            xmlDoc.LoadXml(qcListxml);

            // To load the QC Test setups
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("/Template/Test/Setup");

            // Set when setup attributes are getting modified.
            bool setupAttributeMofifiedFlag = false;

            // Attribute updates run for every setup, whether or not the limits are rewritten.
            foreach (XmlNode xmlNode in xmlNodeList)
            {                
                // Modifying the test parameters
                this.modifyTestParameters(xmlNode, xmlDoc,ref setupAttributeMofifiedFlag);

                // In this mode every setup must contain all five limit elements; a missing one
                // gives a null node and its InnerText throws.
                if (idvalues.flagQcTest)
                {
                    // Modify qc tests which has one SetUp away from existing fomat                   
                     string infoUntilNodePath = "./TestInfoUntilOccurences";
                    XmlNode infoUntilNode = xmlNode.SelectSingleNode(infoUntilNodePath);
                    // "UseDefault" means the setup inherits the template limit, so nothing is
                    // parsed for it; any other text must be an integer.
                    if (infoUntilNode.InnerText != "UseDefault")
                    {
                        idvalues.TestInfoUntilOccurences = Convert.ToInt32(infoUntilNode.InnerText);
                        if (idvalues.TestInfoUntilOccurences == -1)
                        {
                            idvalues.TestInfoUntilOccurences = int_Max;
                        }
                    }

                     string warningUntilNodePath = "./TestWarningUntilOccurences";
                      XmlNode warningUntilNode = xmlNode.SelectSingleNode(warningUntilNodePath);
                    if (warningUntilNode.InnerText != "UseDefault")
                    {
                        idvalues.TestWarningUntilOccurences = Convert.ToInt32(warningUntilNode.InnerText);
                        if (idvalues.TestWarningUntilOccurences == -1)
                        {
                            idvalues.TestWarningUntilOccurences = int_Max;
                        }
                    }

                    string errorUntilNodePath = "./TestErrorUntilOccurences";
                    XmlNode errorUntilNode = xmlNode.SelectSingleNode(errorUntilNodePath);
                    if (errorUntilNode.InnerText != "UseDefault")
                    {
                        idvalues.TestErrorUntilOccurences = Convert.ToInt32(errorUntilNode.InnerText);
                        if (idvalues.TestErrorUntilOccurences == -1)
                        {
                            idvalues.TestErrorUntilOccurences = int_Max;
                        }
                    }

                    // Every setup in this mode gets TestLimitReachedAction="UseDefault" after its
                    // error element; the value is replaced below only when all five limits are
                    // numeric.
                    XmlNode newnode = xmlDoc.CreateElement("TestLimitReachedAction");
                    newnode.InnerText = "UseDefault";
                    xmlNode.InsertAfter(newnode, errorUntilNode);

                    string abortUntilNodePath = "./TestAbortUntilOccurences";
                    XmlNode abortUntilNode = xmlNode.SelectSingleNode(abortUntilNodePath);

                    // As in the template, 0 or -1 for abort means unlimited.
                    if (abortUntilNode.InnerText != "UseDefault")
                    {
                        idvalues.TestAbortUntilOccurences = Convert.ToInt32(abortUntilNode.InnerText);
                        if (idvalues.TestAbortUntilOccurences == -1 || idvalues.TestAbortUntilOccurences == 0)
                        {
                            idvalues.TestAbortUntilOccurences = int_Max;
                        }
                    }

                    string stoptestNodePath = "./TestStopTestAfterOccurences";
                    XmlNode stoptestNode = xmlNode.SelectSingleNode(stoptestNodePath);
                    if (stoptestNode.InnerText != "UseDefault")
                    {
                        idvalues.TestStopTestAfterOccurences = Convert.ToInt32(stoptestNode.InnerText);
                        if (idvalues.TestStopTestAfterOccurences == -1)
                        {
                            idvalues.TestStopTestAfterOccurences = int_Max;
                        }
                    }

                    if (infoUntilNode.InnerText != "UseDefault" && warningUntilNode.InnerText != "UseDefault"
                        && errorUntilNode.InnerText != "UseDefault"
                         && abortUntilNode.InnerText != "UseDefault" && stoptestNode.InnerText != "UseDefault")
                    {

                        // get the maximum val out of three and minimum of four in odred to update the existing values and add new element node
                        idvalues.maxval = databaseHandler.max(idvalues.TestInfoUntilOccurences, idvalues.TestWarningUntilOccurences, idvalues.TestErrorUntilOccurences);
                        // The merge runs only when all five values are numeric, so every idvalues
                        // field it uses was set for this setup and none is carried over from an
                        // earlier one. severity_param keeps the original maximum before a severity
                        // field is overwritten.
                        idvalues.severity_param = idvalues.maxval;
                        // Example: info -1, warning -1, error 8, abort 0, stop 6 gives maxval
                        // int_Max and minval min(int_Max, int_Max, 6) = 6. Info is the first field
                        // equal to maxval, so TestInfoUntilOccurences becomes 6 and the action
                        // code is 2.
                        idvalues.minval = databaseHandler.min(idvalues.severity_param, idvalues.TestAbortUntilOccurences, idvalues.TestStopTestAfterOccurences);

                        // modify the inforuntill, warninguntill & erroruntil nodes with -1 if all the four are int_max
                        if (idvalues.maxval == idvalues.TestInfoUntilOccurences)
                        {

                            // Only the first severity node equal to maxval, in the order info,
                            // warning, error, is changed; it becomes "-1" when all limits are
                            // unlimited.
                            if (idvalues.minval == int_Max)
                            {
                                XmlNode TestInfoUntilOccurencesnode = xmlNode.SelectSingleNode(infoUntilNodePath);
                                TestInfoUntilOccurencesnode.InnerText = "-1";
                            }
                            else
                            {
                                idvalues.TestInfoUntilOccurences = idvalues.minval;
                                XmlNode TestInfoUntilOccurencesnode = xmlNode.SelectSingleNode(infoUntilNodePath);
                                TestInfoUntilOccurencesnode.InnerText = idvalues.TestInfoUntilOccurences.ToString();
                            }

                        }
                        else if (idvalues.maxval == idvalues.TestWarningUntilOccurences)
                        {
                            if (idvalues.minval == int_Max)
                            {
                                XmlNode TestWarningUntilOccurencesnode = xmlNode.SelectSingleNode(warningUntilNodePath);
                                TestWarningUntilOccurencesnode.InnerText = "-1";

                            }
                            else
                            {
                                idvalues.TestWarningUntilOccurences = idvalues.minval;
                                XmlNode TestWarningUntilOccurencesnode = xmlNode.SelectSingleNode(warningUntilNodePath);
                                TestWarningUntilOccurencesnode.InnerText = idvalues.TestWarningUntilOccurences.ToString();

                            }
                        }
                        else if (idvalues.maxval == idvalues.TestErrorUntilOccurences)
                        {
                            if (idvalues.minval == int_Max)
                            {
                                XmlNode TestErrorUntilOccurencesnode = xmlNode.SelectSingleNode(errorUntilNodePath);
                                TestErrorUntilOccurencesnode.InnerText = "-1";
                            }
                            else
                            {
                                idvalues.TestErrorUntilOccurences = idvalues.minval;
                                XmlNode TestErrorUntilOccurencesnode = xmlNode.SelectSingleNode(errorUntilNodePath);
                                TestErrorUntilOccurencesnode.InnerText = idvalues.TestErrorUntilOccurences.ToString();
                            }
                        }
                        //update the limitaction node with val 0 if all are int_max(aborted),1 if min == severityparam is true else 2(StopTestAfterOccurences is used)
                        string limitnodePath = "./TestLimitReachedAction";
                        // Codes follow the template rules: 0 when all are unlimited, 1 when the
                        // severity or abort limit is lowest, 2 when only the stop-test limit is
                        // lowest.
                        if (idvalues.maxval == idvalues.minval && idvalues.minval == int_Max)
                        {
                            XmlNode limitnode = xmlNode.SelectSingleNode(limitnodePath);
                            limitnode.InnerText = "0";
                        }
                        else if (idvalues.minval == idvalues.severity_param || idvalues.minval == idvalues.TestAbortUntilOccurences)
                        {
                            // Ties favour code 1: if the abort and stop-test values are equal and
                            // lowest, the abort comparison matches first.
                            XmlNode limitnode = xmlNode.SelectSingleNode(limitnodePath);
                            limitnode.InnerText = "1";
                        }
                        else if (idvalues.minval == idvalues.TestStopTestAfterOccurences)
                        {
                            XmlNode limitnode = xmlNode.SelectSingleNode(limitnodePath);
                            limitnode.InnerText = "2";
                        }
                    }
                }
            }
            // Removal runs in a separate pass after every setup's values have been read; the null
            // checks let setups without these elements pass.
            if (idvalues.flagQcTest)
            {
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    string abortUntilNodePath = "./TestAbortUntilOccurences";                   
                    XmlNode abortUntilNode = xmlNode.SelectSingleNode(abortUntilNodePath);
                    if (abortUntilNode != null)
                        abortUntilNode.ParentNode.RemoveChild(abortUntilNode);
                    string stoptestNodePath = "./TestStopTestAfterOccurences";
                    XmlNode stoptestNode = xmlNode.SelectSingleNode(stoptestNodePath);                
                    if (stoptestNode != null)
                        stoptestNode.ParentNode.RemoveChild(stoptestNode);
                }
            }

            bool transientAttributeRemovedFlag = false;
            // The attribute is removed whether or not the limits were rewritten, so it is dropped
            // after modifydefaultConditionBasedOnQCTests has read it.
            XmlNode xmlNodeQcTest = xmlDoc.SelectSingleNode("/Template/Test/Setup[@id='4026']");
            if (xmlNodeQcTest != null)
            {
                XmlAttribute xmlAttributeNode = xmlNodeQcTest.Attributes["TransientFilterToLuminance"];
                if (xmlAttributeNode != null)
                {
                    xmlNodeQcTest.Attributes.Remove(xmlAttributeNode);
                    transientAttributeRemovedFlag = true;
                }
            }

            // The string is replaced even when nothing changed, so the caller may receive a
            // reformatted copy together with a false result.
            qcListxml = xmlDoc.OuterXml;

            // An attribute change alone forces a true result, even for XML that already had
            // TestLimitReachedAction.
            if (setupAttributeMofifiedFlag)
            {
                idvalues.flagQcTest = true;
            }

            // True when the limits were rewritten, any setup attribute changed, or the transient
            // attribute was removed; otherwise false.
            return idvalues.flagQcTest ? true : transientAttributeRemovedFlag;

        } // End QcTest
        /// <summary>
        /// Returns the smallest of three values using two comparisons. Example: min(6, int_Max, 4):
        /// 6 &gt;= int_Max is false, then 6 &gt;= 4 is true, so 4 is returned. With equal values
        /// the later argument is returned, which has the same value.
        /// </summary>
        public int min(int severityparam, int TestAbortUntilOccurences, int TestStopTestAfterOccurences)
        {

            // The first test decides whether the severity limit or the abort limit goes on to be
            // compared with the stop-test limit.
            if (severityparam >= TestAbortUntilOccurences)
            {
                // compare abortuntil and stoptestafter
                if (TestAbortUntilOccurences >= TestStopTestAfterOccurences)
                {
                    return TestStopTestAfterOccurences;
                }
                else
                {
                    return TestAbortUntilOccurences;
                }
            }
            else
            {
                // compare severity and stoptestafter
                if (severityparam >= TestStopTestAfterOccurences)
                {
                    return TestStopTestAfterOccurences;
                }
                else
                {
                    return severityparam;
                }
            }

        }

        /// <summary>
        /// Returns the largest of three values. Example: max(5, 10, int_Max): 5 &lt;= 10, then 10
        /// &lt;= int_Max, so int_Max is returned. Ties return the later argument, which has the
        /// same value, so callers that test info first still find it when it shares the maximum.
        /// </summary>
        public int max(int TemplateInfoUntilOccurences, int TemplateWarningUntilOccurences, int TemplateErrorUntilOccurences)
        {

            // comparing the xml elements values to get the maximum value of all the three
            if (TemplateInfoUntilOccurences <= TemplateWarningUntilOccurences)
            {
                // Here info does not exceed warning, so only warning and error need comparing.
                if (TemplateWarningUntilOccurences <= TemplateErrorUntilOccurences)
                {
                    return TemplateErrorUntilOccurences;
                }
                else
                {
                    return TemplateWarningUntilOccurences;
                }
            }
            else
            {
                if (TemplateInfoUntilOccurences <= TemplateErrorUntilOccurences)
                {
                    return TemplateErrorUntilOccurences;
                }
                else
                {
                    return TemplateInfoUntilOccurences;
                }
            }
        }

        #endregion
    } // End DatabaseHandler
} // End namespace
