// The enums of the Setup and listVal attributes whose values the code names (the editor,
// the master and the template upgrader); the attributes whose values no code here names
// are typed string.
namespace AuroraTemplate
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
    /// Values of Setup/@useAll.
    /// </summary>
    public enum SetupUseAll
    {
        [System.Xml.Serialization.XmlEnumAttribute("true")]
        True,
        [System.Xml.Serialization.XmlEnumAttribute("false")]
        False,
    }

    /// <summary>
    /// Values of Setup/@useOnlyAllChannels.
    /// </summary>
    public enum SetupUseOnlyAllChannels
    {
        [System.Xml.Serialization.XmlEnumAttribute("true")]
        True,
        [System.Xml.Serialization.XmlEnumAttribute("false")]
        False,
    }
}
