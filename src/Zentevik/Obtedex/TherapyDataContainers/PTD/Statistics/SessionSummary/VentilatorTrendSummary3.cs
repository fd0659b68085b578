namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.SessionSummary
{
    /// <summary>
    /// Summary of a ventilator session, third form (code VT3).
    /// </summary>
    public class VentilatorTrendSummary3 : TherapyDeviceSummary
    {
        public VentilatorTrendSummary3(TherapyModes therapyMode)
            : base(therapyMode)
        {
        }

        public override SessionSummaryTypes SessionSummaryType()
        {
            return SessionSummaryTypes.VT3;
        }
    }
}
