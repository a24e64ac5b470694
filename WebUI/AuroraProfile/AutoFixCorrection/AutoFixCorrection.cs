namespace AuroraProfile.AutoFixCorrection
{
    using System.Xml.Serialization;

    /// <summary>
    /// An AutoFix (correction) profile: &lt;Profile name=".."&gt;&lt;DolbySettings&gt;..; the master
    /// copies its DolbySettings into each setup that names the profile.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Profile
    {
        public DolbySettings DolbySettings { get; set; }

        [XmlAttribute]
        public string name { get; set; }
    }

    /// <summary>
    /// The Dolby loudness correction and metering settings.
    /// </summary>
    public class DolbySettings
    {
        public DolbyLoudnessCorrection DolbyLoudnessCorrection { get; set; }

        public DolbyLoudnessMetering DolbyLoudnessMetering { get; set; }
    }

    /// <summary>
    /// Loudness correction, as the editor's AutoFix options set it.
    /// </summary>
    public class DolbyLoudnessCorrection
    {
        public string CorrectionThreshold { get; set; }

        public string NormalizationTarget { get; set; }

        public string NormalizationPeakLimit { get; set; }

        public string NormalizationPeakLimitMeasure { get; set; }

        public string LineModeDRCProfile { get; set; }

        public string RFModeDRCProfile { get; set; }

        [XmlAttribute]
        public string mode { get; set; }
    }

    /// <summary>
    /// Loudness metering, as the editor's AutoFix options set it.
    /// </summary>
    public class DolbyLoudnessMetering
    {
        public string SpeachThreshold { get; set; }

        public string TruePeakDCBlock { get; set; }

        public string TruePeakEmphasis { get; set; }

        [XmlAttribute]
        public string mode { get; set; }
    }
}
