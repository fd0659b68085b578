namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    /// <summary>
    /// Base of the statistics kept for a whole session: its summary and its pressure histogram.
    /// </summary>
    public abstract class SessionStatisticData
    {
    }
}
