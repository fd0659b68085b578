namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a sleep therapy session, second form (code ST2; a stored ST3 is read as this kind too).
    /// </summary>
    public class SleepTrendSummary2 : TherapyDeviceSummary
    {
        public SleepTrendSummary2(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.ST2;
        }
    }
}
