namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a ventilator session (code VT).
    /// </summary>
    public class VentilatorTrendSummary : TherapyDeviceSummary
    {
        public VentilatorTrendSummary(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.VT;
        }
    }
}
