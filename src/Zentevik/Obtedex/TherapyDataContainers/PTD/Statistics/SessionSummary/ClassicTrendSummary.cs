namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a classic device session (code CT).
    /// </summary>
    public class ClassicTrendSummary : TherapyDeviceSummary
    {
        public ClassicTrendSummary(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.CT;
        }
    }
}
