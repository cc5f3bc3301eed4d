// Stand-in for Mirror's PredictedSyncDataReadWrite: the PredictedSyncData writer/reader GeneratedNetworkCode registers.
namespace Mirror
{
    public static partial class PredictedSyncDataReadWrite
    {
        public static void WritePredictedSyncData(this NetworkWriter writer, PredictedSyncData data)
        {
            writer.WriteFloat(data.deltaTime);
            writer.WriteVector3(data.position);
            writer.WriteQuaternion(data.rotation);
            writer.WriteVector3(data.velocity);
            writer.WriteVector3(data.angularVelocity);
        }

        public static PredictedSyncData ReadPredictedSyncData(this NetworkReader reader) => new PredictedSyncData
        {
            deltaTime = reader.ReadFloat(),
            position = reader.ReadVector3(),
            rotation = reader.ReadQuaternion(),
            velocity = reader.ReadVector3(),
            angularVelocity = reader.ReadVector3()
        };
    }
}
