namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// Base of the waveform channels a device records during a session.
    /// </summary>
    public abstract class Channel
    {
    }
}
