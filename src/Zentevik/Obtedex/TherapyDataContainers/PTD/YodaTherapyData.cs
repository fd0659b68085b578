namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Session data of the Yoda devices; the version 1 format does not store it.
    /// </summary>
    public class YodaTherapyData : DeviceSpecificTherapyData
    {
    }
}
