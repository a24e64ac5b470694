namespace AuroraTray.Contract
{
    /// <summary>
    /// One event-log entry of a service as the grids show it; the properties are the grid's
    /// columns, in this order.
    /// </summary>
    public class EventResult
    {
        public string SlaveIPAddress { get; set; }

        public string Date { get; set; }

        public string EntryType { get; set; }

        public string Message { get; set; }
    }
}
