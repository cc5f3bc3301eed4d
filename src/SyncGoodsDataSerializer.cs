/*
 * Mirror read/write pair for SyncGoodsData that hands the whole payload to the object's own
 * OnSerializeAll and OnDeserializeAll.
 */
using Mirror;
using RougeSkill;

public static class SyncGoodsDataSerializer
{
    public static void WriteSyncGoodsData(this NetworkWriter writer, SyncGoodsData item)
    {
        item.OnSerializeAll(writer);
    }

    public static SyncGoodsData ReadSyncGoodsData(this NetworkReader reader)
    {
        SyncGoodsData item = new();
        item.OnDeserializeAll(reader);
        return item;
    }
}
