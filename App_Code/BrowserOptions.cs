/// <summary>
/// The file browser the pages show, as the setting GetBrowserControlMode gives it ("0": the
/// server's folders).
/// </summary>
public enum BraowserContro
{
    ServerFileBrowser = 0,
    ComputerFileSystemBrowser = 1
}

/// <summary>
/// What a hot folder moves beside its container, as the master reads the hot folder's Cascaded
/// value: all report files (0), none (1); the PDF report only is 2.
/// </summary>
public enum CascadeOption
{
    MOVE_ALL_REPORT = 0,
    DO_NOT_MOVE_REPORT = 1
}
