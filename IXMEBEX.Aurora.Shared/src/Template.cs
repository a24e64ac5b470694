namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// a template class that holds name, id, isSmart
    /// </summary>
    public class Template
    {
        /// <summary>
        /// get/set template id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// get/set template name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// get/set whether it is smart template?
        /// </summary>
        public bool IsSmart { get; set; }
    }
}
