namespace AuroraProfile.QCTests
{
    using System.Xml.Serialization;

    /// <summary>
    /// A QC-tests profile: &lt;Template name=".."&gt; with its tests.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Template
    {
        [XmlElement("Test")]
        public Test[] Test { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }

    /// <summary>
    /// The error ids a setup ignores; the unit reads both attributes.
    /// </summary>
    public class IgnoreSpecificErrors
    {
        [XmlAttribute]
        public string IgnorableErrorIDs { get; set; }

        [XmlAttribute]
        public IgnoreSpecificErrorsSuppressErrorsCompletely SuppressErrorsCompletely { get; set; }

        [XmlIgnore]
        public bool SuppressErrorsCompletelySpecified { get; set; }
    }

    /// <summary>
    /// IgnoreSpecificErrors/@SuppressErrorsCompletely: "Yes" or "No", as the master writes it and
    /// the unit reads it.
    /// </summary>
    public enum IgnoreSpecificErrorsSuppressErrorsCompletely
    {
        [XmlEnum("Yes")]
        True,
        [XmlEnum("No")]
        False,
    }

    /// <summary>
    /// Test/@type.
    /// </summary>
    public enum TestType
    {
        QC,
    }

    /// <summary>
    /// Whether a setup's pre-roll is its own or the profile's or template's.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public enum ST_TestPreRoll
    {
        UseProfileDefaults,
        UseTemplateDefaults,
        UseTestDefaults,
    }

    /// <summary>
    /// Whether a setup's post-roll is its own or the profile's or template's.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public enum ST_TestPostRoll
    {
        UseProfileDefaults,
        UseTemplateDefaults,
        UseTestDefaults,
    }

    /// <summary>
    /// Whether a setup's spot check is its own or the profile's or template's.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public enum ST_TestSpotCheck
    {
        UseProfileDefaults,
        UseTemplateDefaults,
        UseTestDefaults,
    }
}
