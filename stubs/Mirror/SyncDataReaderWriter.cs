// Stand-in for Mirror's SyncDataReaderWriter: the SyncData writer/reader GeneratedNetworkCode registers.
namespace Mirror
{
    public static partial class SyncDataReaderWriter
    {
        public static void WriteSyncData(this NetworkWriter writer, SyncData data)
        {
            writer.WriteVector3(data.position);
            writer.WriteQuaternion(data.quatRotation);
            writer.WriteVector3(data.scale);
        }

        public static SyncData ReadSyncData(this NetworkReader reader) =>
            new SyncData { position = reader.ReadVector3(), quatRotation = reader.ReadQuaternion(), scale = reader.ReadVector3() };
    }
}
