namespace AuroraProfile.DefaultConditions
{
    using System.Xml.Serialization;

    /// <summary>
    /// A default-conditions profile: &lt;Template name=".."&gt;&lt;Default&gt;..&lt;/Default&gt;&lt;/Template&gt;.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Template
    {
        public Default Default { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }

    /// <summary>
    /// The default conditions: limits, levels, title card, frame info, scripts, move locations
    /// and e-mail options (the master reads EmailOptions/EmailOption/@emailEvent, @emailTo,
    /// @attachments).
    /// </summary>
    public class Default
    {
        public TemplateThresholdType TemplateThresholdType { get; set; }

        [XmlIgnore]
        public bool TemplateThresholdTypeSpecified { get; set; }

        public int TemplateInfoUntilOccurences { get; set; }

        public int TemplateWarningUntilOccurences { get; set; }

        public int TemplateErrorUntilOccurences { get; set; }

        public int TemplateLimitReachedAction { get; set; }

        public int TemplateBlackLevel { get; set; }

        public short TemplateWhiteLevel { get; set; }

        public string TemplateSilenceThreshold { get; set; }

        public TemplateTitleCardLocationType TemplateTitleCardLocationType { get; set; }

        [XmlIgnore]
        public bool TemplateTitleCardLocationTypeSpecified { get; set; }

        public string TemplateTitleCardLocationValue { get; set; }

        public TemplateFrameInfoEnabled TemplateFrameInfoEnabled { get; set; }

        [XmlIgnore]
        public bool TemplateFrameInfoEnabledSpecified { get; set; }

        public TemplateIncludeLumaRGBHistogram TemplateIncludeLumaRGBHistogram { get; set; }

        [XmlIgnore]
        public bool TemplateIncludeLumaRGBHistogramSpecified { get; set; }

        public TemplateIncludeHDRAreaGraph TemplateIncludeHDRAreaGraph { get; set; }

        [XmlIgnore]
        public bool TemplateIncludeHDRAreaGraphSpecified { get; set; }

        public TemplateApplyFilterToLuminance TemplateApplyFilterToLuminance { get; set; }

        [XmlIgnore]
        public bool TemplateApplyFilterToLuminanceSpecified { get; set; }

        public TemplateFrameSamplingFrameRateType TemplateFrameSamplingFrameRateType { get; set; }

        [XmlIgnore]
        public bool TemplateFrameSamplingFrameRateTypeSpecified { get; set; }

        public string TemplateFrameSamplingFrameRate { get; set; }

        public TemplateIncludeHDRLimitGraph TemplateIncludeHDRLimitGraph { get; set; }

        [XmlIgnore]
        public bool TemplateIncludeHDRLimitGraphSpecified { get; set; }

        public TemplateEnableScriptExecutionAtStart TemplateEnableScriptExecutionAtStart { get; set; }

        [XmlIgnore]
        public bool TemplateEnableScriptExecutionAtStartSpecified { get; set; }

        public string TemplateScriptExePathAtStart { get; set; }

        public string TemplateScriptAdditionalArgsAtStart { get; set; }

        public TemplateEnableScriptExecution TemplateEnableScriptExecution { get; set; }

        [XmlIgnore]
        public bool TemplateEnableScriptExecutionSpecified { get; set; }

        public string TemplateScriptExePath { get; set; }

        public string TemplateScriptAdditionalArgs { get; set; }

        public string TemplateTestsPassedMoveLocation { get; set; }

        public string TemplateTestsFailedMoveLocation { get; set; }

        [XmlArrayItem("EmailOption", IsNullable = false)]
        public EmailOptionDetail[] EmailOptions { get; set; }
    }

    /// <summary>
    /// One e-mail option: the event (1 always, 2 on errors, 3 on warnings, 4 on abort), the
    /// addresses and the attachment kind.
    /// </summary>
    public class EmailOptionDetail
    {
        [XmlAttribute]
        public int emailEvent { get; set; }

        [XmlIgnore]
        public bool emailEventSpecified { get; set; }

        [XmlAttribute]
        public string emailTo { get; set; }

        [XmlAttribute]
        public int attachments { get; set; }

        [XmlIgnore]
        public bool attachmentsSpecified { get; set; }
    }

    /// <summary>
    /// Which limit the threshold settings use.
    /// </summary>
    public enum TemplateThresholdType
    {
        BlackWhiteLevels,
        SilenceThreshold,
        ErrorUntil,
    }

    /// <summary>
    /// Where the title card is looked for.
    /// </summary>
    public enum TemplateTitleCardLocationType
    {
        First,
        Second,
        Penultimate,
        Last,
        InsertFirstFrameOfVideoPriorToStart,
        AtSecTC,
        AutoDetect,
        BeforeSpot,
        ClosestToSpot,
    }

    /// <summary>
    /// Whether frame information is reported (on/off: imported from a legacy template).
    /// </summary>
    public enum TemplateFrameInfoEnabled
    {
        True,
        False,
        None,
        on,
        off,
    }

    /// <summary>
    /// The frame rate frames are sampled at.
    /// </summary>
    public enum TemplateFrameSamplingFrameRateType
    {
        BaseFrameRate,
        UserDefinedFrameRate,
    }

    /// <summary>
    /// Default/TemplateIncludeLumaRGBHistogram: True or False.
    /// </summary>
    public enum TemplateIncludeLumaRGBHistogram
    {
        True,
        False,
    }

    /// <summary>
    /// Default/TemplateIncludeHDRAreaGraph: True or False.
    /// </summary>
    public enum TemplateIncludeHDRAreaGraph
    {
        True,
        False,
    }

    /// <summary>
    /// Default/TemplateApplyFilterToLuminance: "Yes" or "No", as the template upgrader writes it.
    /// </summary>
    public enum TemplateApplyFilterToLuminance
    {
        [XmlEnum("Yes")]
        True,
        [XmlEnum("No")]
        False,
    }

    /// <summary>
    /// Default/TemplateIncludeHDRLimitGraph: True or False.
    /// </summary>
    public enum TemplateIncludeHDRLimitGraph
    {
        True,
        False,
    }

    /// <summary>
    /// Default/TemplateEnableScriptExecutionAtStart: True or False.
    /// </summary>
    public enum TemplateEnableScriptExecutionAtStart
    {
        True,
        False,
    }

    /// <summary>
    /// Default/TemplateEnableScriptExecution: True or False.
    /// </summary>
    public enum TemplateEnableScriptExecution
    {
        True,
        False,
    }
}
