/*
 * Mirror read/write pair for SyncStoreData that hands the full payload to the object's own
 * OnSerializeAll and OnDeserializeAll.
 */
using Mirror;
using RougeSkill;

public static class SyncStoreDataSerializer
{
    public static void WriteSyncStoreData(this NetworkWriter writer, SyncStoreData item)
    {
        item.OnSerializeAll(writer);
    }

    public static SyncStoreData ReadSyncStoreData(this NetworkReader reader)
    {
        SyncStoreData item = new();
        item.OnDeserializeAll(reader);
        return item;
    }
}
