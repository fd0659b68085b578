namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Base of the session data that only one device family records.
    /// </summary>
    public abstract class DeviceSpecificTherapyData
    {
    }
}
