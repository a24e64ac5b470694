namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// defines the types of unit avialable to an item
    /// </summary>
    public enum ItemUnit
    {
        /// <summary>
        /// something is lessthan
        /// </summary>
        LessThan = 1,
        /// <summary>
        /// something is greaterthan
        /// </summary>
        GreaterThan = 2,
        /// <summary>
        /// something is inbetween
        /// </summary>
        InBetween = 3,
        /// <summary>
        /// something is true/false
        /// </summary>
        TrueFalse = 4,
        /// <summary>
        /// something is exclude inbetween
        /// </summary>
        ExcludeInBetween = 5,
        /// <summary>
        /// something is equalto
        /// </summary>
        EqualTo = 6,
        /// <summary>
        /// something is not equal to
        /// </summary>
        NotEqualTo = 7,
        /// <summary>
        /// something is minimum
        /// </summary>
        Minimum = 8,
        /// <summary>
        /// something is maximum
        /// </summary>
        Maximum = 9,
        /// <summary>
        /// something is average
        /// </summary>
        Average = 10,
        /// <summary>
        /// something is in between level
        /// </summary>
        InBetweenLevel=11,
        /// <summary>
        /// something has no unit
        /// </summary>
        NoUnit = 12
    }
}
