namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// The enumeration type that defines the values that are to
    /// be used as statistic types, such as MinMaxAvgPct, Counter and
    /// TimeAt. These types are internal to the PTD parsing system.
    /// In some instances like summary and histogram data, even newer device
    /// types can/will use some of these internal types.
    /// </summary>
    internal enum StatisticType
    {
        /// <summary>
        /// The MinMaxAvgPct type
        /// </summary>
        MinMaxAvgPct = 0,

        /// <summary>
        /// The Counter type.
        /// </summary>
        Counter,

        /// <summary>
        /// The TimeAt type.
        /// </summary>
        TimeAt
    }
}
