/*
 * Declares the XML shapes that XmlSerializer reads and writes for several service operations:
 * empty bodies for calls that carry no data, a request naming a job, one media location entry, a
 * template list, and the per-file results of job runs with their alerts and stream attributes.
 * XmlType fixes each type's XML namespace. Most types are anonymous, so they appear only inline
 * inside an enclosing element. Single values travel as XML attributes, and collections travel as
 * child elements in a fixed Order.
 */
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// The (empty) body of the ControlJob answer.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class controlJobResponse
    {
    }

    /// <summary>
    /// The (empty) body of the ControlMediaSet answer.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class controlMediaSetResponse
    {
    }

    /// <summary>
    /// The GetMediaLocations request; it has no parameters.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaLocations
    {
    }

    /// <summary>
    /// One media location: its name and URL.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaLocationsResponseMedialocation
    {
        /// <summary>
        /// Written as an attribute of the element, not as a child element. A null name is left out
        /// of the output rather than written as an empty attribute.
        /// </summary>
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string url { get; set; }
    }

    /// <summary>
    /// The GetTemplatesForJob request: the job whose templates are asked for.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetTemplatesForJob
    {
        /// <summary>
        /// Unqualified writes the jobName child element with no namespace, even though the
        /// enclosing type has one. A reader that expects a qualified jobName would not find it.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// The templates of a job.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.zalrotor.com/ixtavik/templateInfo/2008/06/06")]
    public partial class templatesType
    {
        /// <summary>
        /// XmlElement on an array writes each item as a repeated template element directly inside
        /// the parent, with no wrapper element. A null array writes nothing.
        /// </summary>
        [XmlElement("template", Order = 0)]
        public templateType2[] template { get; set; }
    }

    /// <summary>
    /// One media file of a job run with its state, result, alerts and stream attributes.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2009/12/02/reports/wsdl")]
    public partial class GetMediaResultsFromAllRunsResponseJobmediafile
    {
        /// <summary>
        /// Alerts appear as repeated unqualified alert elements with no wrapper, and Order 0 puts
        /// them before the streaminfo block. Once Order is set on one element member, XmlSerializer
        /// requires it on every element member of the type. A new element property here therefore
        /// needs its own Order value.
        /// </summary>
        [XmlElement("alert", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public GetMediaResultsFromAllRunsResponseJobmediafileAlert[] alert { get; set; }

        /// <summary>
        /// Unlike alert, these items sit inside one streaminfo wrapper element, each written as an
        /// attribute child element. Because IsNullable is false, a null item gets no xsi:nil
        /// element.
        /// </summary>
        [XmlArray(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        [XmlArrayItem("attribute", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public GetMediaResultsFromAllRunsResponseJobmediafileAttribute[] streaminfo { get; set; }

        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string path { get; set; }

        [XmlAttribute]
        public string url { get; set; }

        [XmlAttribute]
        public string posterframe { get; set; }

        [XmlAttribute]
        public string progress { get; set; }

        [XmlAttribute]
        public string owner { get; set; }

        [XmlAttribute]
        public string size { get; set; }

        /// <summary>
        /// No startedSpecified flag exists, so started is always written, even as the default
        /// DateTime when it was never set.
        /// </summary>
        [XmlAttribute]
        public DateTime started { get; set; }

        [XmlAttribute]
        public DateTime lastModified { get; set; }

        /// <summary>
        /// XmlSerializer pairs this flag with lastModified by name. When the flag is false,
        /// lastModified is left out on write, and on read the flag becomes true only if the
        /// attribute was present.
        /// </summary>
        [XmlIgnore]
        public bool lastModifiedSpecified { get; set; }

        [XmlAttribute]
        public int runNumber { get; set; }

        /// <summary>
        /// Pairs with runNumber in the same way, so a file with runNumber 0 can still be told apart
        /// from one that gives no run number.
        /// </summary>
        [XmlIgnore]
        public bool runNumberSpecified { get; set; }

        /// <summary>
        /// Enum-typed attributes must hold one of the enum's serialized names; XmlSerializer throws
        /// when reading a value it does not know. The same holds for result, level and type.
        /// </summary>
        [XmlAttribute]
        public fileStatusType status { get; set; }

        [XmlAttribute]
        public resultType result { get; set; }

        [XmlAttribute]
        public string pseReportFilePath { get; set; }
    }

    /// <summary>
    /// One alert of a media file.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2009/12/02/reports/wsdl")]
    public partial class GetMediaResultsFromAllRunsResponseJobmediafileAlert
    {
        [XmlAttribute]
        public string alertid { get; set; }

        [XmlAttribute]
        public alertLevel level { get; set; }

        [XmlAttribute]
        public alertType type { get; set; }

        [XmlAttribute]
        public string title { get; set; }

        [XmlAttribute]
        public string details { get; set; }

        [XmlAttribute]
        public string location { get; set; }

        [XmlAttribute]
        public string start { get; set; }

        [XmlAttribute]
        public string url { get; set; }

        [XmlAttribute]
        public string alertframe { get; set; }

        [XmlAttribute]
        public string end { get; set; }

        [XmlAttribute]
        public string channelindex { get; set; }

        [XmlAttribute]
        public string channelname { get; set; }

        [XmlAttribute]
        public string trackId { get; set; }
    }

    /// <summary>
    /// One stream attribute of a media file (name and value).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2009/12/02/reports/wsdl")]
    public partial class GetMediaResultsFromAllRunsResponseJobmediafileAttribute
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string value { get; set; }
    }
}
