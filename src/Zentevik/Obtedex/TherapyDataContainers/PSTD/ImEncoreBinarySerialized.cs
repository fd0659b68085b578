namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// A format-3-or-later record as EncoreBinarySerializer reads it: its kind and its bytes.
    /// </summary>
    public class ImEncoreBinarySerialized
    {
        public ImEncoreBinarySerialized()
        {
        }

        public EncoreBinarySerializedTypes VersionedType { get; set; }

        public byte[] SerializedData { get; set; }
    }
}
