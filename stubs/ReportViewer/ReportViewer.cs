// Plain stand-in for Microsoft's ReportViewer web control (Microsoft.ReportViewer.WebForms),
// which is not served here: only the members the trend-chart page calls. The local report reads
// its report definition (RDLC) for the fields of the data set it names and draws the data source
// of that name as a table, one row a record, one column a field; its parameters head the table.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Web control showing a local report.
    /// </summary>
    public class ReportViewer : WebControl
    {
        private LocalReport localReport = new LocalReport();

        /// <summary>
        /// The report shown.
        /// </summary>
        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        /// <summary>
        /// Drops the report with its parameters and data sources.
        /// </summary>
        public void Reset()
        {
            localReport = new LocalReport();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(localReport.ReportPath))
            {
                writer.Write(localReport.RenderHtml(HttpContext.Current.Server.MapPath("~/" + localReport.ReportPath)));
            }
        }
    }

    /// <summary>
    /// A report definition with its parameters and data sources.
    /// </summary>
    public class LocalReport
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private readonly Collection<ReportDataSource> dataSources = new Collection<ReportDataSource>();

        public string ReportPath { get; set; }

        public Collection<ReportDataSource> DataSources
        {
            get { return dataSources; }
        }

        public void SetParameters(ReportParameter parameter)
        {
            parameters[parameter.Name] = parameter.Value;
        }

        /// <summary>
        /// The report is drawn when the control renders.
        /// </summary>
        public void Refresh()
        {
        }

        internal string RenderHtml(string definitionPath)
        {
            XNamespace ns = XDocument.Load(definitionPath).Root.Name.Namespace;
            XElement dataSet = XDocument.Load(definitionPath).Descendants(ns + "DataSet").First();
            List<string> fields = dataSet.Descendants(ns + "DataField").Select(f => f.Value).ToList();
            ReportDataSource source = dataSources.FirstOrDefault(d => d.Name == (string)dataSet.Attribute("Name"));
            var html = new System.Text.StringBuilder("<table class=\"report\">");
            html.Append("<caption>" + HttpUtility.HtmlEncode(string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))) + "</caption><tr>");
            fields.ForEach(f => html.Append("<th>" + HttpUtility.HtmlEncode(f) + "</th>"));
            html.Append("</tr>");
            foreach (object record in source == null ? new object[0] : (System.Collections.IEnumerable)source.Value)
            {
                html.Append("<tr>");
                fields.ForEach(f => html.Append("<td>" + HttpUtility.HtmlEncode(Convert.ToString(record.GetType().GetProperty(f).GetValue(record, null))) + "</td>"));
                html.Append("</tr>");
            }
            return html.Append("</table>").ToString();
        }
    }

    /// <summary>
    /// A named report parameter.
    /// </summary>
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }

    /// <summary>
    /// The records of the report's data set of the same name.
    /// </summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
