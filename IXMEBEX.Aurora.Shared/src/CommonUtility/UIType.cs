namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// enumerator to discribe types of Analyzer UI
    /// </summary>
    public enum UIType
    {
        /// <summary>
        /// is a text box
        /// </summary>
        TEXT_BOX =1,

        /// <summary>
        /// is a multi select box with checkboxes
        /// </summary>
        Multi_SELECT_BOX = 2,

        /// <summary>
        /// is a multi checkbox
        /// </summary>
        MULTI_CHECKBOX=3,

        /// <summary>
        /// is a radio button
        /// </summary>
        RADIO_BUTTON=4,

        /// <summary>
        /// is a select box
        /// </summary>
        SELECT_BOX = 5 
    }
}
