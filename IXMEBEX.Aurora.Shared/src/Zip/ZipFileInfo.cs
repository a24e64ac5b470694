namespace IXMEBEX.Aurora.Shared.Zip
{
    /// <summary> One XML file of a zip archive: its name and its text. </summary>
    public class ZipFileInfo
    {
        public ZipFileInfo(string name, string content)
        {
            Name = name;
            Content = content;
        }

        public string Name { get; private set; }

        public string Content { get; private set; }
    }
}
