/*
 * Reads one report XML file into a dictionary that groups each element's attribute list under the
 * element's dotted path from the root, then turns that dictionary into ReportData records.
 * GetReportData first fills one main record from the job and summary nodes. Then, for each Error,
 * Warning, Info, StreamInfo and AncillaryDataInfo element, it clones that main record, overlays
 * that element's attributes and derives a per-item hash. Attributes reach ReportData properties by
 * reflection: a property named Parent_Attr receives attribute Attr of an element whose last path
 * segment is Parent. The parser is one shared instance and holds no other state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.IO;
using System.Collections;
using System.Xml.Linq;
using System.Xml;
using System.Reflection;
using System.Data;
using IXMEBEX.Aurora.Shared;

namespace ResultAnalytics.Parsers
{
    /// <summary>
    /// This class define Report XML Parser to parse aurora report xmls
    /// </summary>
    public sealed class ReportXMLParser
    {
        /// <summary>
        /// Define Singleton instance
        /// </summary>
        private static readonly ReportXMLParser _instancce = new ReportXMLParser();

        /// <summary>
        /// Initialize report XML parser
        /// </summary>
        private ReportXMLParser()
        { }

        /// <summary>
        /// Get report XML parser instance (singleton)
        /// </summary>
        /// <returns></returns>
        public static ReportXMLParser GetInstance()
        {
            // Always the same instance, created by the static field initializer.
            return _instancce;
        }

        /// <summary>
        /// This function helps to parse report XML
        /// </summary>
        /// <param name="fInfo">XML report to parse</param>
        /// <returns>Dictionary XML Node with list of attributes</returns>
        public IDictionary<string, List<List<XAttribute>>> ParseReportXML(FileInfo fInfo, out string rawXML)
        {
            // Keys are full dotted paths such as AuroraReport.SummaryReport.Errors.Error. Each
            // value holds one attribute list per element at that path, in document order, so a
            // list's position is the element's index later.
            IDictionary<string, List<List<XAttribute>>> dictNode = new Dictionary<string, List<List<XAttribute>>>();

            // load XML and get lines
            XDocument xmlDocInput = new XDocument();
            try
            {
                // DTDs are ignored and no resolver is set, so no external entity or referenced
                // document is fetched while loading.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(fInfo.FullName, settings))
                {
                    xmlDocInput = XDocument.Load(reader);
                }
                // This is the document as XDocument serializes it, not the file's exact bytes. It
                // is what gets hashed and stored on the main record.
                rawXML = xmlDocInput.ToString();
            }
            catch
            {
                // On any load failure the out value is empty and an empty dictionary is returned.
                // GetReportData then still yields a single main record with a job id number of 0,
                // type Analysis and a runtime of 0.
                rawXML = "";
                // error in loading XML, do not parse and exit
                var cur = Console.ForegroundColor;
                // The previous console colour is saved and restored around the message.
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.WriteLine("Skipping, error occured: " + fInfo.FullName);
                Console.ForegroundColor = cur;
                return dictNode;
            }

            // Query: specifically look for Error/Warning nodes but this can be any nodes
            foreach (XElement errorNode in xmlDocInput.Descendants())
            {
                // Error/Warning details are in attributes
                var values = string.Format("Node Name: {0}", GetFullName(errorNode));
                // A list is created even for an element with no attributes, so every element takes
                // a slot and indexes stay aligned with element order.
                List<XAttribute> lstAttrs = new List<XAttribute>();

                // query all attributes of perticular node
                foreach (XAttribute attr in errorNode.Attributes())
                {
                    lstAttrs.Add(attr);
                    var attValues = string.Format("{2}.{0} : {1}", attr.Name, attr.Value, GetFullName(errorNode));
                }

                // add dictnode with group
                if (!dictNode.Keys.Contains(GetFullName(errorNode)))
                {
                    // The first element seen at a path creates its group.
                    dictNode.Add(GetFullName(errorNode), new List<List<XAttribute>>());
                }
                dictNode[GetFullName(errorNode)].Add(lstAttrs);

            }
            return dictNode;
        }

        /// <summary>
        /// This function helps to get report data from report XML
        /// </summary>
        /// <param name="dictNode"></param>
        /// <returns></returns>
        public List<ReportData> GetReportData(IDictionary<string, List<List<XAttribute>>> dictNode, string rawXML)
        {
            List<ReportData> reportDataList = new List<ReportData>();
            ReportData reportDataMain = new ReportData();

            // get report data from xml node
            foreach (KeyValuePair<string, List<List<XAttribute>>> entry in dictNode.ToList())
            {
                // With the default index 0, only the first element at each of these five paths is
                // applied to the main record. Each path's properties carry that path's last
                // segment as their prefix.
                if (entry.Key == "AuroraReport.JobInfo")
                {
                    ExtractDataFromReport(entry, ref reportDataMain);
                }
                if (entry.Key == "AuroraReport.SummaryReport.Container")
                {
                    ExtractDataFromReport(entry, ref reportDataMain);
                }
                if (entry.Key == "AuroraReport.SummaryReport.Errors")
                {
                    ExtractDataFromReport(entry, ref reportDataMain);
                }
                if (entry.Key == "AuroraReport.SummaryReport.Warnings")
                {
                    ExtractDataFromReport(entry, ref reportDataMain);
                }
                if (entry.Key == "AuroraReport.SummaryReport.Infos")
                {
                    ExtractDataFromReport(entry, ref reportDataMain);
                }
            }

            // A missing or non-numeric id leaves JobInfo_JobIdNum at 0. For example, "12-15" fails
            // to parse, giving 0, and is typed Comparison below.
            int jobId = 0;
            int.TryParse(reportDataMain.JobInfo_JobId, out jobId);
            reportDataMain.JobInfo_JobIdNum = jobId;
            // A hyphen in the id marks a comparison report. A null or hyphen-free id is an
            // analysis report.
            if (reportDataMain.JobInfo_JobId != null && reportDataMain.JobInfo_JobId.Contains("-"))
            {
                reportDataMain.JobInfo_ReportType = "Comparison";
            }
            else
            {
                reportDataMain.JobInfo_ReportType = "Analysis";
            }

            // Hashes the serialized XML, so identical content gives an identical hash. Every child
            // record's hash is derived from this one.
            reportDataMain.MD5Hash = HashExtensions.GetMD5HashCode(rawXML);
            // For example, "01:02:03" gives 1*3600 + 2*60 + 3 = 3723.
            reportDataMain.JobInfo_Runtime = GetRunTimeSeconds(reportDataMain.JobInfo_TimeToComplete);
            reportDataMain.ReportXML = rawXML;
            // add to list
            reportDataList.Add(reportDataMain);


            // Child records follow the main record in a fixed order: errors, warnings, infos,
            // streams, then ancillary data.
            foreach (KeyValuePair<string, List<List<XAttribute>>> entry in dictNode.ToList())
            {
                if (entry.Key == "AuroraReport.SummaryReport.Errors.Error")
                {
                    for (int i = 0; i < entry.Value.Count(); i++)
                    {
                        ReportData rd = new ReportData();
                        // The copy carries the main record's fields, including ReportXML and
                        // MD5Hash, which the next lines overwrite.
                        rd = (ReportData)CopyDataFromObject(reportDataMain);
                        // Index i picks the i-th element at this path. That element's attributes
                        // overwrite the copied values of matching properties.
                        ExtractDataFromReport(entry, ref rd, i);
                        // Only the main record keeps the raw XML.
                        rd.ReportXML = string.Empty;
                        // For example, the second error hashes the main hash followed by "Error1".
                        // This gives each item a distinct hash that repeats for the same report
                        // content.
                        rd.MD5Hash = HashExtensions.GetMD5HashCode(rd.MD5Hash + "Error" + i.ToString());
                        reportDataList.Add(rd);
                    }
                }
            }

            foreach (KeyValuePair<string, List<List<XAttribute>>> entry in dictNode.ToList())
            {
                if (entry.Key == "AuroraReport.SummaryReport.Warnings.Warning")
                {
                    for (int i = 0; i < entry.Value.Count(); i++)
                    {
                        ReportData rd = new ReportData();
                        rd = (ReportData)CopyDataFromObject(reportDataMain);
                        ExtractDataFromReport(entry, ref rd, i);
                        rd.ReportXML = string.Empty;
                        rd.MD5Hash = HashExtensions.GetMD5HashCode(rd.MD5Hash + "Warning" + i.ToString());
                        reportDataList.Add(rd);
                    }
                }
            }

            foreach (KeyValuePair<string, List<List<XAttribute>>> entry in dictNode.ToList())
            {
                if (entry.Key == "AuroraReport.SummaryReport.Infos.Info")
                {
                    for (int i = 0; i < entry.Value.Count(); i++)
                    {
                        ReportData rd = new ReportData();
                        rd = (ReportData)CopyDataFromObject(reportDataMain);
                        ExtractDataFromReport(entry, ref rd, i);
                        rd.ReportXML = string.Empty;
                        rd.MD5Hash = HashExtensions.GetMD5HashCode(rd.MD5Hash + "Info" + i.ToString());
                        reportDataList.Add(rd);
                    }
                }
            }

            foreach (KeyValuePair<string, List<List<XAttribute>>> entry in dictNode.ToList())
            {
                if (entry.Key == "AuroraReport.Streams.StreamInfo")
                {
                    for (int i = 0; i < entry.Value.Count(); i++)
                    {
                        ReportData rd = new ReportData();
                        rd = (ReportData)CopyDataFromObject(reportDataMain);
                        ExtractDataFromReport(entry, ref rd, i);
                        rd.ReportXML = string.Empty;
                        // The tag mixed into the hash is Streams, not the element name, and each
                        // section uses its own tag.
                        rd.MD5Hash = HashExtensions.GetMD5HashCode(rd.MD5Hash + "Streams" + i.ToString());
                        reportDataList.Add(rd);
                    }
                }
            }

            foreach (KeyValuePair<string, List<List<XAttribute>>> entry in dictNode.ToList())
            {
                if (entry.Key == "AuroraReport.AncillaryData.AncillaryDataInfo")
                {
                    for (int i = 0; i < entry.Value.Count(); i++)
                    {
                        ReportData rd = new ReportData();
                        rd = (ReportData)CopyDataFromObject(reportDataMain);
                        ExtractDataFromReport(entry, ref rd, i);
                        rd.ReportXML = string.Empty;
                        rd.MD5Hash = HashExtensions.GetMD5HashCode(rd.MD5Hash + "AncillaryData" + i.ToString());
                        reportDataList.Add(rd);
                    }
                }
            }

            return reportDataList;
        }

        /// <summary>
        /// Get time string and convert to run time seconds
        /// </summary>
        /// <param name="timeString"></param>
        /// <returns></returns>
        public int GetRunTimeSeconds(string timeString)
        {
            // Stays 0 whenever the string cannot be parsed.
            int result = 0;
            try
            {
                // Expects at least three colon-separated integers as hours, minutes and seconds;
                // any further parts are ignored. A null string, fewer parts or non-numeric text
                // lands in the catch and returns 0.
                string[] time = timeString.Split(':');
                result = Convert.ToInt32(time[0]) * 3600 + Convert.ToInt32(time[1]) * 60 + Convert.ToInt32(time[2]);
            }
            catch
            { }

            return result;
        }

        /// <summary>
        /// This function helps to get full name of node
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public string GetFullName(XElement x)
        {
            string name = String.Empty;
            // Recursion stops at the root. A JobInfo child of root AuroraReport therefore yields
            // AuroraReport.JobInfo.
            if (x.Parent == null)
                name = x.Name.ToString();
            else
                name = "" + GetFullName(x.Parent) + "." + x.Name;
            return name;
        }

        /// <summary>
        /// This function helps to extreact data from report
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="reportDataMain"></param>
        /// <param name="index"></param>
        public void ExtractDataFromReport(KeyValuePair<string, List<List<XAttribute>>> entry, ref ReportData reportDataMain, int index = 0)
        {
            Type enityType = typeof(ReportData);
            // Takes the segment after the last dot, so AuroraReport.SummaryReport.Errors.Error
            // gives Error. A key with no dot yields the whole key.
            string parentName = entry.Key.Substring(entry.Key.LastIndexOf(".") + 1, entry.Key.Length - (entry.Key.LastIndexOf(".") + 1));
            int count = 0;
            foreach (List<XAttribute> attrNode in entry.Value)
            {
                // Only the list at position index is applied. An index at or past the list count
                // applies nothing and leaves the record unchanged.
                if (count != index)
                {
                    count++;
                    continue;
                }
                PropertyInfo[] enityCollection = enityType.GetProperties();
                // iterate main entity
                for (int i = 0; i < enityCollection.Length; i++)
                {
                    var field = enityCollection[i];
                    if (field.MemberType.ToString() == "Property")
                    {
                        // find accordingly node name with plus sorted field name
                        if (attrNode.FindAll(p => p.Name == field.Name.Replace(parentName + "_", "")).Count > 0)
                        {
                            try
                            {
                                string val = attrNode.Find(p => p.Name == field.Name.Replace(parentName + "_", "")).Value;
                                // A value that cannot convert to the property type, such as text
                                // for an int, is swallowed and leaves the property as it was.
                                object trueValue = Convert.ChangeType(val, field.PropertyType);
                                field.SetValue(reportDataMain, trueValue, null);
                            }
                            catch { }
                        }
                    }
                }
                count++;
            }
        }

        /// <summary>
        /// This function helps for copying object
        /// </summary>
        /// <param name="oSource"></param>
        /// <returns></returns>
        public object CopyDataFromObject(object oSource)
        {
            // make a new Object to be returned
            Type t = oSource.GetType();
            // The type needs a public parameterless constructor for this call.
            object oDestination = Activator.CreateInstance(t);

            // null values are not copied
            foreach (PropertyInfo item in oSource.GetType().GetProperties())
            {
                PropertyInfo prop = oDestination.GetType().GetProperty(item.Name);
                object value = item.GetValue(oSource, null);
                // Null source values are skipped, so the destination keeps its constructor
                // defaults for them.
                if (value != null)
                {
                    // The copy is shallow: reference-typed values are shared between source and
                    // copy.
                    prop.SetValue(oDestination, item.GetValue(oSource, null), null);
                }
            }
            return oDestination;
        }
    }
}
