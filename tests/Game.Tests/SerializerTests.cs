/*
 * Writes one buffer through a run of Mirror writer extensions, including the null and empty forms
 * of the arrays, the dictionary and the monster show data, then reads it back with the matching
 * readers in the same order. The values include negatives, a dictionary key (-70000) outside the
 * 16-bit range and an owner net id (4000000000) above int.MaxValue, so an encoding that narrows or
 * drops the sign changes what is read. The zero-remaining check at the end proves that the total
 * bytes read equal the total bytes written.
 */
using System.Collections.Generic;
using JalveDex;
using Mirror;
using RougeSkill;
using UnityEngine;
using Xunit;

public class SerializerTests
{
    /// <summary>
    /// The serializer pairs write into one stream and read back in the same order: a reader that takes more or
    /// fewer bytes than its writer wrote shifts every later value and leaves bytes over (or runs out).
    /// </summary>
    [Fact]
    public void SerializerPairsRoundTripInOneStream()
    {
        NetworkWriter writer = new NetworkWriter();
        // Read back through a cast to Vector3, and the exact equality there needs 1.5, -2 and 3 to
        // come back exactly.
        writer.WriteNetworkPos(new NetworkPos(new Vector3(1.5f, -2f, 3f)));
        writer.WriteIntArray2D(new[] { new[] { 1, -300 }, null, new int[0] });
        // A null outer array must come back as null, not as an empty array.
        writer.WriteIntArray2D(null);
        writer.WriteDictionary(new Dictionary<int, int> { [7] = -1, [-70000] = 2 });
        writer.WriteDictionary(null);
        writer.WriteMonsterShowItemData(new MonsterShowItemData { m_nMonsterID = 101, m_pPos = new Vector3(0f, 1f, 2f), m_nRot = 270 });
        writer.WriteMonsterShowItemData(null);
        // 4000000000 fits only as an unsigned value and is compared as uint when read; the
        // projectile id checks that a negative survives.
        writer.WriteProjectKey(new ProjectKey { m_nOwnerNetId = 4000000000, m_nProjectileId = -5 });
        writer.WriteSyncSkillActionEntry(new SyncSkillActionEntry { m_nSkillID = 3001, m_nUniqueID = 9, m_actionId = 12, m_netId = 77 });
        // After reading, only the two flags, the first and third vectors and the fourth are
        // compared; the second constructor argument is not checked.
        writer.WriteSkillAimContext(new SkillAimContext(new Vector3(1f, 0f, 3f), Vector3.forward, new Vector3(0f, 2f, 0f), Vector3.right));
        writer.WriteTreasureData(new TreasureData(5, 19001) { m_pPos = new Vector3(1f, 2f, 3f), m_pRot = new Vector3(0f, 90f, 0f), m_nDiaoLuo = 7, IsOpen = 1 });

        NetworkReader reader = new NetworkReader(writer.ToArray());
        Assert.Equal(new Vector3(1.5f, -2f, 3f), (Vector3)reader.ReadNetworkPos());
        int[][] rows = reader.ReadIntArray2D();
        Assert.Equal(new[] { 1, -300 }, rows[0]);
        Assert.Null(rows[1]);
        Assert.Empty(rows[2]);
        Assert.Null(reader.ReadIntArray2D());
        Assert.Equal(new Dictionary<int, int> { [7] = -1, [-70000] = 2 }, reader.ReadDictionary());
        Assert.Null(reader.ReadDictionary());
        MonsterShowItemData show = reader.ReadMonsterShowItemData();
        Assert.Equal((101, new Vector3(0f, 1f, 2f), 270), (show.m_nMonsterID, show.m_pPos, show.m_nRot));
        Assert.Null(reader.ReadMonsterShowItemData());
        ProjectKey key = reader.ReadProjectKey();
        Assert.Equal((4000000000u, -5), (key.m_nOwnerNetId, key.m_nProjectileId));
        SyncSkillActionEntry entry = reader.ReadSyncSkillActionEntry();
        Assert.Equal((3001, 9, 12, 77), (entry.m_nSkillID, entry.m_nUniqueID, entry.m_actionId, entry.m_netId));
        SkillAimContext aim = reader.ReadSkillAimContext();
        Assert.Equal((true, true, new Vector3(1f, 0f, 3f), new Vector3(0f, 2f, 0f), Vector3.right), (aim.IsValid, aim.HasView, aim.AimOrigin, aim.ViewOrigin, aim.ViewDirection));
        TreasureData treasure = reader.ReadTreasureData();
        Assert.Equal((5, 19001, new Vector3(1f, 2f, 3f), new Vector3(0f, 90f, 0f), 7, 1), (treasure.Id, treasure.TypeId, treasure.m_pPos, treasure.m_pRot, treasure.m_nDiaoLuo, treasure.IsOpen));
        Assert.Null(treasure.m_pDRCPNTreasure);
        // Any leftover byte means some reader took fewer bytes than its writer wrote.
        Assert.Equal(0, reader.Remaining);
    }
}
