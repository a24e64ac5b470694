namespace IXMEBEX.Aurora.SlaveController.Interfaces
{
    /// <summary>
    /// This will carry the events names
    /// </summary>
    public enum Events
    {
        /// <summary>
        /// The numeric values 0, 1 and 2 pick which wrapper event AttachEvent wires, so reordering
        /// them changes the wiring for callers that send raw values.
        /// </summary>
        Stop = 0,
        JobCompleted,
        ReportsFound
    }
}
