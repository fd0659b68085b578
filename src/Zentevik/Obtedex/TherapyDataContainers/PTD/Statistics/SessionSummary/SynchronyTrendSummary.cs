namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a Synchrony session (code SNCH).
    /// </summary>
    public class SynchronyTrendSummary : TherapyDeviceSummary
    {
        public SynchronyTrendSummary(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.SNCH;
        }
    }
}
