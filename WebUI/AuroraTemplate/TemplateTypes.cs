namespace AuroraTemplate
{
    using System.Xml.Serialization;

    /// <summary>
    /// The audio channel map of a legacy template: AudioChannelMap/acm[@channel][@pid].
    /// </summary>
    public class AudioChannelMap
    {
        [XmlElement("acm")]
        public AudioChannelMapAcm[] acm { get; set; }
    }

    /// <summary>
    /// One channel (L, R, C, LFE, SL, SR, CH7, CH8) and the PID it is read from.
    /// </summary>
    public class AudioChannelMapAcm
    {
        [XmlAttribute]
        public string channel { get; set; }

        [XmlAttribute]
        public string pid { get; set; }
    }

    /// <summary>
    /// Test/@type.
    /// </summary>
    public enum TestType
    {
        QC,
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

    /// <summary>
    /// The text of a legacy template's TemplatePreRoll.
    /// </summary>
    public enum ST_TemplatePreRoll
    {
        Frames,
        Timecode,
        Off,
    }

    /// <summary>
    /// The text of a legacy template's TemplatePostRoll.
    /// </summary>
    public enum ST_TemplatePostRoll
    {
        Frames,
        Timecode,
        Off,
    }

    /// <summary>
    /// The text of a legacy template's TemplateSpotCheck.
    /// </summary>
    public enum ST_TemplateSpotCheck
    {
        All,
        One,
        Nimber,
    }

    /// <summary>
    /// TemplateSpotCheck/@MODE of a legacy template.
    /// </summary>
    public enum TemplateSpotCheckMODE
    {
        FrameAccurate,
        GlitchFree,
        Both,
        Sampled,
        Quick,
        Both_HighQuality,
    }

    /// <summary>
    /// Where a legacy template looks for the title card.
    /// </summary>
    public enum TemplateTitleCardLocationType
    {
        AtSecTC,
        AutoDetect,
        BeforeSpot,
        ClosestToSpot,
    }

    /// <summary>
    /// Whether a legacy template reports frame information.
    /// </summary>
    public enum TemplateFrameInfoEnabled
    {
        on,
        off,
    }
}
