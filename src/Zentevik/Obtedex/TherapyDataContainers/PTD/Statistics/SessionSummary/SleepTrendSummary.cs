namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a sleep therapy session (code ST).
    /// </summary>
    public class SleepTrendSummary : TherapyDeviceSummary
    {
        public SleepTrendSummary(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.ST;
        }
    }
}
