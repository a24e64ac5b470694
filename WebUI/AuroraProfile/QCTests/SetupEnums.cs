// The enums of the Setup and listVal attributes whose values the code names (the editor,
// the master and the template upgrader); the attributes whose values no code here names
// are typed string.
namespace AuroraProfile.QCTests
{
    /// <summary>
    /// Values of Setup/@minMaxEqual.
    /// </summary>
    public enum SetupMinMaxEqual
    {
        Maximum,
        Minimum,
        EqualTo,
    }

    /// <summary>
    /// Values of listVal/@afd.
    /// </summary>
    public enum listValAfd
    {
        Any,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
        [System.Xml.Serialization.XmlEnumAttribute("13")]
        Item13,
        [System.Xml.Serialization.XmlEnumAttribute("14")]
        Item14,
        [System.Xml.Serialization.XmlEnumAttribute("15")]
        Item15,
    }
}
