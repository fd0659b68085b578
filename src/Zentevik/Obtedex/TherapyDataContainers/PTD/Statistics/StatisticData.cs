namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    /// <summary>
    /// Base of the statistics in a session summary; Type tells which kind a statistic is.
    /// </summary>
    public abstract class StatisticData
    {
        public abstract StatisticType Type { get; }
    }
}
