namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Session data of the AutoSV4 devices; the version 1 format does not store it.
    /// </summary>
    public class AutoSV4TherapyData : DeviceSpecificTherapyData
    {
    }
}
