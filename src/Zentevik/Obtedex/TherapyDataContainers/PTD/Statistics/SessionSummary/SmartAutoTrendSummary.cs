namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a smart auto session (code SAT).
    /// </summary>
    public class SmartAutoTrendSummary : TherapyDeviceSummary
    {
        public SmartAutoTrendSummary(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.SAT;
        }
    }
}
