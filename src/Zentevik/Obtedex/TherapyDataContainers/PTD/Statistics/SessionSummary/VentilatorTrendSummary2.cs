namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a ventilator session, second form (code VT2).
    /// </summary>
    public class VentilatorTrendSummary2 : TherapyDeviceSummary
    {
        public VentilatorTrendSummary2(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.VT2;
        }
    }
}
