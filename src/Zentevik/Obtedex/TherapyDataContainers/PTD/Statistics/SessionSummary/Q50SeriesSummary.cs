namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a Q50 series session (code QS2009).
    /// </summary>
    public class Q50SeriesSummary : TherapyDeviceSummary
    {
        public Q50SeriesSummary(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.QS2009;
        }
    }
}
