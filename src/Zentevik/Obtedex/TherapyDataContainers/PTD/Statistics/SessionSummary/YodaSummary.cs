namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a Yoda session (code MERLIN, which no other kind takes).
    /// </summary>
    public class YodaSummary : TherapyDeviceSummary
    {
        public YodaSummary(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.MERLIN;
        }
    }
}
