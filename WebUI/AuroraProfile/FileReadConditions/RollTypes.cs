namespace AuroraProfile.FileReadConditions
{
    using System.Xml.Serialization;

    /// <summary>
    /// The text of TemplatePreRoll: "00", the profile's defaults, or a legacy template's kind.
    /// </summary>
    public enum ST_TemplatePreRoll
    {
        [XmlEnum("00")]
        Item00,
        UseProfileDefaults,
        Frames,
        Timecode,
        Off,
    }

    /// <summary>
    /// The text of TemplatePostRoll: "00", the profile's defaults, or a legacy template's kind.
    /// </summary>
    public enum ST_TemplatePostRoll
    {
        [XmlEnum("00")]
        Item00,
        UseProfileDefaults,
        Frames,
        Timecode,
        Off,
    }

    /// <summary>
    /// The text of TemplateSpotCheck: "00", the profile's defaults, or a legacy template's kind.
    /// </summary>
    public enum ST_TemplateSpotCheck
    {
        [XmlEnum("00")]
        Item00,
        UseProfileDefaults,
        All,
        One,
        Nimber,
    }
}
