using System.Xml.Serialization;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// The index file of a DXW entry: the clips that make it up, each with its kind.
    /// </summary>
    [XmlRoot("indexFile")]
    public class indexFile
    {
        [XmlElement("clip")]
        public indexFileClip[] Items { get; set; }
    }

    /// <summary>
    /// One clip of a DXW index: its file and its type ("Audio" or "Video").
    /// </summary>
    public class indexFileClip
    {
        [XmlAttribute]
        public string file;

        [XmlAttribute]
        public string type;
    }
}
