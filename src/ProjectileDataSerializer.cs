/*
 * Encodes projectile spawn data for Mirror in two forms. The first is a single ProjectileData,
 * with its concrete subtype tagged at the front and its owner and target sent as network ids. The
 * second is a WeaponProjectileCreateBatch, which sends the settings common to a volley only once.
 * FromProjectiles builds a batch from a list of weapon projectiles: it takes the batch-wide fields
 * from the first projectile and marks which per-item fields are identical across all items. Each
 * Write method and its Read counterpart must keep the same field order, and the readers reject
 * out-of-range counts and unknown feature or config ids with FormatException.
 */
using GHGameKit;
using Mirror;
using System;
using System.Collections.Generic;
using TrueSync;
using UnityEngine;
using JalveDex;

/// <summary>
/// Carries one volley of weapon projectiles. The header fields apply to every item, and per-item
/// values can be collapsed into the Shared fields when SharedItemFields marks them.
/// </summary>
public struct WeaponProjectileCreateBatch
{
    public int WeaponUniqueId;
    public int ProjectileBatchId;
    public int ProjectileConfigId;

    public uint TargetNetId;
    public NetworkPos TargetPosition;
    public float ProjectileSpeed;
    public float MaxDistance;
    public float MaxFlyDistance;
    public int TargetDamageLayer;
    public int ShowTrailRate;
    public Dictionary<ProjectileFeature.Feature, ProjectileFeature.Pram> FeatureTemplate;
    public TempAttrData TempAttrTemplate;

    /// <summary>
    /// A bit set here means the matching Shared value stands for every item, and that per-item
    /// value is left off the wire.
    /// </summary>
    public WeaponProjectileSharedItemFields SharedItemFields;
    public NetworkPos SharedBornPoint;
    public Vector3 SharedFlyDirection;
    public int SharedPathRate;

    public List<WeaponProjectileSpawnItem> Projectiles;

    public static WeaponProjectileCreateBatch FromProjectiles(List<TrueSync.ProjectileData> projectiles)
    {
        // Returns an empty default batch when the list is null or empty, or when its first entry
        // is not a WeaponProjectileData with a config, because all header values come from that
        // first entry.
        if (projectiles == null || projectiles.Count == 0 ||
            !(projectiles[0] is WeaponProjectileData first) ||
            first.projectileXmlData == null)
        {
            return default(WeaponProjectileCreateBatch);
        }

        var items = new List<WeaponProjectileSpawnItem>(projectiles.Count);
        foreach (var p in projectiles)
        {
            // Null entries are dropped. The first entry cannot be null here because it passed the
            // type test, so items always holds at least one element when indexed below.
            if (p == null) continue;
            items.Add(new WeaponProjectileSpawnItem
            {
                ProjectileEntityId = p.Id,
                BornPoint = new NetworkPos(p.bornPoint),
                FlyDirection = p.flyDir,
                PathRate = p.pathRate
            });
        }

        // Starts by assuming all three fields are shared, then clears a bit as soon as any item
        // differs from the first. Example: three items with one born point and one path rate but
        // two directions end with BornPoint | PathRate.
        var shared = WeaponProjectileSharedItemFields.BornPoint
                   | WeaponProjectileSharedItemFields.FlyDirection
                   | WeaponProjectileSharedItemFields.PathRate;
        var first0 = items[0];
        for (int i = 1; i < items.Count; i++)
        {
            var cur = items[i];
            if (cur.BornPoint != first0.BornPoint) shared &= ~WeaponProjectileSharedItemFields.BornPoint;
            if (cur.FlyDirection != first0.FlyDirection) shared &= ~WeaponProjectileSharedItemFields.FlyDirection;
            if (cur.PathRate != first0.PathRate) shared &= ~WeaponProjectileSharedItemFields.PathRate;
        }

        return new WeaponProjectileCreateBatch
        {
            WeaponUniqueId = first.weaponUniqueId,
            ProjectileBatchId = first.projectileBatchId,
            ProjectileConfigId = first.projectileXmlData.Id,

            TargetNetId = first.target?.m_TargetableObjectData?.m_nNetID ?? 0,
            TargetPosition = new NetworkPos(first.targtPos),
            ProjectileSpeed = first.projectileSpeed,
            MaxDistance = first.maxDis,
            MaxFlyDistance = first.maxFlyDis,
            TargetDamageLayer = first.targetToDamageLayer.value,
            ShowTrailRate = first.showTrailRate,
            FeatureTemplate = first.featureDic,
            TempAttrTemplate = first.m_TempAttrData,

            SharedItemFields = shared,
            SharedBornPoint = first0.BornPoint,
            SharedFlyDirection = first0.FlyDirection,
            SharedPathRate = first0.PathRate,
            Projectiles = items
        };
    }
}

/// <summary>
/// ProjectileData ЕФЭјТчЖўНјжЦађСадЉЦї
/// </summary>
public static class ProjectileDataSerializer
{
    /// <summary>
    /// Upper limits checked on read. A batch with more than 128 items, or a feature table with more
    /// than 16 entries, is rejected with FormatException on the receiving side, so senders must
    /// stay within these limits.
    /// </summary>
    private const int MaxProjectileCreateBatchSize = 128;
    private const int MaxProjectileFeatureCount = 16;

    public static void WriteWeaponProjectileCreateBatch(this NetworkWriter writer, WeaponProjectileCreateBatch batch)
    {
        writer.WriteVarInt(batch.WeaponUniqueId);
        writer.WriteVarInt(batch.ProjectileBatchId);
        writer.WriteVarInt(batch.ProjectileConfigId);
        writer.WriteVarUInt(batch.TargetNetId);
        writer.WriteNetworkPos(batch.TargetPosition);
        writer.WriteFloat(batch.ProjectileSpeed);
        writer.WriteFloat(batch.MaxDistance);
        writer.WriteFloat(batch.MaxFlyDistance);
        writer.WriteVarInt(batch.TargetDamageLayer);
        writer.WriteVarInt(batch.ShowTrailRate);
        // A null template is written as count 0, which the reader turns into an empty dictionary.
        int featureCount = batch.FeatureTemplate?.Count ?? 0;
        writer.WriteVarInt(featureCount);
        if (batch.FeatureTemplate != null)
        {
            foreach (var kv in batch.FeatureTemplate)
            {
                writer.WriteVarInt((int)kv.Key);
                // Each Pram writes its own payload after the feature id. The reader recreates it
                // with CreatePram for that id and then calls Read, so both sides must agree on the
                // layout for each feature.
                kv.Value.Writer(writer);
            }
        }
        writer.WriteTempAttrData(batch.TempAttrTemplate);

        // The flag byte comes before the shared values so the reader knows which of them follow.
        // The cast keeps only the low eight bits of the flags.
        writer.WriteByte((byte)batch.SharedItemFields);
        if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.BornPoint) != 0)
        {
            writer.WriteNetworkPos(batch.SharedBornPoint);
        }
        if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.FlyDirection) != 0)
        {
            writer.WriteVector3(batch.SharedFlyDirection);
        }
        if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.PathRate) != 0)
        {
            writer.WriteVarInt(batch.SharedPathRate);
        }

        // A null list is sent as count 0, and nothing follows it.
        int projectileCount = batch.Projectiles?.Count ?? 0;
        writer.WriteVarInt(projectileCount);
        if (batch.Projectiles == null)
        {
            return;
        }

        foreach (var projectile in batch.Projectiles)
        {
            writer.WriteVarInt(projectile.ProjectileEntityId);
            // A per-item field is written only when it is not shared, which mirrors the test the
            // reader makes for each item.
            if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.BornPoint) == 0)
            {
                writer.WriteNetworkPos(projectile.BornPoint);
            }
            if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.FlyDirection) == 0)
            {
                writer.WriteVector3(projectile.FlyDirection);
            }
            if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.PathRate) == 0)
            {
                writer.WriteVarInt(projectile.PathRate);
            }
        }
    }

    public static WeaponProjectileCreateBatch ReadWeaponProjectileCreateBatch(this NetworkReader reader)
    {
        // Object initializer members run in textual order, which matches the writer's header order
        // exactly.
        var batch = new WeaponProjectileCreateBatch
        {
            WeaponUniqueId = reader.ReadVarInt(),
            ProjectileBatchId = reader.ReadVarInt(),
            ProjectileConfigId = reader.ReadVarInt(),

            TargetNetId = reader.ReadVarUInt(),
            TargetPosition = reader.ReadNetworkPos(),
            ProjectileSpeed = reader.ReadFloat(),
            MaxDistance = reader.ReadFloat(),
            MaxFlyDistance = reader.ReadFloat(),
            TargetDamageLayer = reader.ReadVarInt(),
            ShowTrailRate = reader.ReadVarInt(),
            FeatureTemplate = new Dictionary<ProjectileFeature.Feature, ProjectileFeature.Pram>()
        };
        int featureCount = reader.ReadVarInt();
        // Negative or oversized counts are rejected before the loop, so corrupt data fails at once
        // instead of being read as features.
        if (featureCount < 0 || featureCount > MaxProjectileFeatureCount)
        {
            throw new FormatException($"Invalid projectile feature count: {featureCount}");
        }
        for (int i = 0; i < featureCount; i++)
        {
            var feature = (ProjectileFeature.Feature)reader.ReadVarInt();
            // An id with no Pram type means the stream does not match the known features, and
            // reading on would misparse every later field.
            var pram = ProjectileFeature.CreatePram(feature);
            if (pram == null)
            {
                throw new FormatException($"Invalid projectile feature: {feature}");
            }
            pram.Read(reader);
            // Add throws if the same feature id appears twice.
            batch.FeatureTemplate.Add(feature, pram);
        }
        batch.TempAttrTemplate = reader.ReadTempAttrData();

        // Shared values arrive in the order BornPoint, FlyDirection, PathRate, as the writer sent
        // them. Shared fields whose flag is not set keep their defaults.
        batch.SharedItemFields = (WeaponProjectileSharedItemFields)reader.ReadByte();
        if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.BornPoint) != 0)
        {
            batch.SharedBornPoint = reader.ReadNetworkPos();
        }
        if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.FlyDirection) != 0)
        {
            batch.SharedFlyDirection = reader.ReadVector3();
        }
        if ((batch.SharedItemFields & WeaponProjectileSharedItemFields.PathRate) != 0)
        {
            batch.SharedPathRate = reader.ReadVarInt();
        }

        int count = reader.ReadVarInt();
        if (count < 0 || count > MaxProjectileCreateBatchSize)
        {
            throw new FormatException($"Invalid projectile create batch size: {count}");
        }
        // The capacity is set only after the count has been validated, so it is at most 128.
        batch.Projectiles = new List<WeaponProjectileSpawnItem>(count);
        for (int i = 0; i < count; i++)
        {
            batch.Projectiles.Add(new WeaponProjectileSpawnItem
            {
                ProjectileEntityId = reader.ReadVarInt(),
                BornPoint = (batch.SharedItemFields & WeaponProjectileSharedItemFields.BornPoint) != 0
                    ? batch.SharedBornPoint
                    : reader.ReadNetworkPos(),
                FlyDirection = (batch.SharedItemFields & WeaponProjectileSharedItemFields.FlyDirection) != 0
                    ? batch.SharedFlyDirection
                    : reader.ReadVector3(),
                PathRate = (batch.SharedItemFields & WeaponProjectileSharedItemFields.PathRate) != 0
                    ? batch.SharedPathRate
                    : reader.ReadVarInt()
            });
        }
        return batch;
    }

    /// <summary>
    /// аДШы ProjectileData
    /// </summary>
    public static void WriteProjectileData(this NetworkWriter writer, TrueSync.ProjectileData data)
    {
        // аДШы SkillProjectileData
        if (data is SkillProjectileData skillProjData)
        {
            // Type tag: 0 for skill, followed by the skill action config id; 1 for weapon; -1 for
            // anything else. These tags must match the ProjectileDataType values that
            // ReadProjectileData branches on.
            writer.WriteVarInt(0);
            writer.WriteVarInt(skillProjData.m_pSkillActionCfg.Id);
        }
        // аДШы WeaponProjectileData
        else if (data is WeaponProjectileData)
        {
            writer.WriteVarInt(1);
        }
        else
        {
            writer.WriteVarInt(-1);
        }

        // ID ИГжЕ
        writer.WriteVarInt(data.Id);

        // Only the config id is sent. The reader looks the config up again and throws if the id is
        // unknown there.
        writer.WriteVarInt(data.projectileXmlData.Id);

        // bornPoint - вЎЩњЕу
        writer.WriteNetworkPos(new NetworkPos(data.bornPoint));

        // flyDir - ЗЩааЗНЯђ
        writer.WriteVector3(data.flyDir);

        // projectileSpeed - згЕЅЫйЖШ
        writer.WriteFloat(data.projectileSpeed);
        
        // maxDis - зюДѓЙЅЛїОрРы
        writer.WriteFloat(data.maxDis);
        
        // maxFlyDis - зюДѓЗЩааОрРы
        writer.WriteFloat(data.maxFlyDis);

        Character ownerCharacter = data.owner;
        // Owner and target are sent as Mirror net ids taken from the NetworkIdentity on
        // skillControllerNetwork, with 0 meaning none. Zero is sent for a null or dead owner, or
        // for an owner without an identity; that last case is also logged.
        if (Fun.IsDeath(ownerCharacter) || ownerCharacter == null)
        {
            writer.WriteVarUInt(0u);
        }
        else
        {
            NetworkIdentity ownerIdentity = ownerCharacter.skillControllerNetwork?.GetComponent<NetworkIdentity>();
            if (ownerIdentity != null)
            {
                writer.WriteVarUInt(ownerIdentity.netId);
            }
            else
            {
                GHLog.Error("所有者无NetworkIdentity，无法传递");
                writer.WriteVarUInt(0u);
            }
        }

        // Only a Character target can be sent. Any other target type, a dead target, or one
        // without an identity is sent as 0, with no log entry.
        Character targetCharacter = data.target as Character;
        if (Fun.IsDeath(data.target) || targetCharacter == null)
        {
            writer.WriteVarUInt(0u);
        }
        else
        {
            NetworkIdentity targetIdentity = targetCharacter.skillControllerNetwork?.GetComponent<NetworkIdentity>();
            if (targetIdentity != null)
            {
                writer.WriteVarUInt(targetIdentity.netId);
            }
            else
            {
                writer.WriteVarUInt(0u);
            }
        }

        // 4. аД Target ЯргІЕФЮЛжУЦЋвЦ
        writer.WriteNetworkPos(new NetworkPos(data.targtPos));

        // 5. аДШы вЛаЉЮваЁЕФЗРЛЄВуЮЛ
        writer.WriteVarInt(data.targetToDamageLayer.value);
        // ЯджУзгЕЅЙьМЃИГжЕ
        writer.WriteVarInt(data.showTrailRate);

        // pathRate comes after showTrailRate here and must be read at the same position.
        writer.WriteVarInt(data.pathRate);

        // 6. аДШыВетжЇ Features ЕФЗтАќ
        writer.WriteVarInt(data.featureDic.Count);
        foreach (var kvp in data.featureDic)
        {
            writer.WriteVarInt((int)kvp.Key);           // Feature КЫаФБъжОЮЛ
            kvp.Value.Writer(writer);
        }

        // 7. аДШы TempAttrData
        writer.WriteTempAttrData(data.m_TempAttrData);
    }

    /// <summary>
    /// ЖСШЁ ProjectileData
    /// </summary>
    public static TrueSync.ProjectileData ReadProjectileData(this NetworkReader reader)
    {
        // The tag picks which subtype to construct. Each branch then reads the projectile id and
        // the config id in the writer's order, and any tag other than Skill or Weapon produces a
        // base ProjectileData.
        ProjectileDataType type = (ProjectileDataType) reader.ReadVarInt();
        TrueSync.ProjectileData data;
        DRCPNProjectile projectileXmlData;
        // ЖСШЁ SkillProjectileData
        if (type == ProjectileDataType.Skill)
        {
            // The skill action config id comes first, before the projectile id, and only for skill
            // projectiles.
            DRCPNSkillAction skillActionCfg = DRCPNSkillAction.GetConfig(reader.ReadVarInt());
            int projectileId = reader.ReadVarInt();
            projectileXmlData = ReadProjectileConfig(reader);
            SkillProjectileData skillProj = new SkillProjectileData(projectileId, projectileXmlData.m_EntityId);
            skillProj.m_pSkillActionCfg = skillActionCfg;
            data = skillProj;
        }
        // ЖСШЁ WeaponProjectileData
        else if (type == ProjectileDataType.Weapon)
        {
            int projectileId = reader.ReadVarInt();
            projectileXmlData = ReadProjectileConfig(reader);
            data = new WeaponProjectileData(projectileId, projectileXmlData.m_EntityId);
        }
        else
        {
            int projectileId = reader.ReadVarInt();
            projectileXmlData = ReadProjectileConfig(reader);
            data = new TrueSync.ProjectileData(projectileId, projectileXmlData.m_EntityId);
        }
        data.projectileXmlData = projectileXmlData;
        // 2. ЖС ProjectileData ЛљДЁзжЖЮ
        // bornPoint - вЎЩњЕу (networkPos)
        data.bornPoint = (Vector3)reader.ReadNetworkPos();

        // flyDir - ЗЩааЗНЯђ
        data.flyDir = reader.ReadVector3();
        
        // projectileSpeed - згЕЅЫйЖШ
        data.projectileSpeed = reader.ReadFloat();
        
        // maxDis - зюДѓЙЅЛїОрРы
        data.maxDis = reader.ReadFloat();
        
        // maxFlyDis - зюДѓЗЩааОрРы
        data.maxFlyDis = reader.ReadFloat();

        // 3. ЖСШЁ owner гы target
        uint ownerNetId = reader.ReadVarUInt();
        // Net ids are resolved through the client's spawned table. An unknown id, an object
        // without a CharacterNetworkEntity, or an entity that is neither a partner nor a monster
        // leaves owner unassigned.
        if (ownerNetId != 0)
        {
            if (NetworkClient.spawned.TryGetValue(ownerNetId, out NetworkIdentity ownerIdentity))
            {
                var networkEntity = ownerIdentity.GetComponent<CharacterNetworkEntity>();
                if (networkEntity != null)
                {
                    if (networkEntity is PartnerNetworkEntity partnerEntity)
                    {
                        data.owner = partnerEntity.m_partner;
                    }
                    else if (networkEntity is MonsterNetworkEntity monsterEntity)
                    {
                        data.owner = monsterEntity.m_pMonster;
                    }
                }
            }
        }
        uint targetNetId = reader.ReadVarUInt();
        // The target is resolved by the same rules as the owner.
        if (targetNetId != 0)
        {
            if (NetworkClient.spawned.TryGetValue(targetNetId, out NetworkIdentity targetIdentity))
            {
                var networkEntity = targetIdentity.GetComponent<CharacterNetworkEntity>();
                if (networkEntity != null)
                {
                    if (networkEntity is PartnerNetworkEntity partnerEntity)
                    {
                        data.target = partnerEntity.m_partner;
                    }
                    else if (networkEntity is MonsterNetworkEntity monsterEntity)
                    {
                        data.target = monsterEntity.m_pMonster;
                    }
                }
            }
        }

        // 4. ЖС Target ЯргІЕФ Vector3
        data.targtPos = (Vector3)reader.ReadNetworkPos();

        // 5. ЖСШЁ вЛаЉЮваЁЕФЗРЛЄВуМАЧщРЯЙиМќзжЖЮ
        data.targetToDamageLayer = reader.ReadVarInt();
        // ЖСШЁзгЕЅЙьМЃИГжЕ
        data.showTrailRate = reader.ReadVarInt();

        data.pathRate = reader.ReadVarInt();

        // 6. ЖСШЁВетжЇ Features 
        int featureCount = reader.ReadVarInt();
        // The same 16-entry limit as in the batch reader keeps this loop bounded.
        if (featureCount < 0 || featureCount > MaxProjectileFeatureCount)
        {
            throw new FormatException($"Invalid projectile feature count: {featureCount}");
        }
        for (int i = 0; i < featureCount; i++)
        {
            int feature = reader.ReadVarInt();
            var pram = ProjectileFeature.CreatePram((ProjectileFeature.Feature)feature);
            if (pram == null)
            {
                throw new FormatException($"Invalid projectile feature: {feature}");
            }
            pram.Read(reader);
            data.featureDic.Add((ProjectileFeature.Feature)feature, pram);
        }

        // 7. ЖСШЁ TempAttrData
        data.m_TempAttrData = reader.ReadTempAttrData();

        return data;
    }

    /// <summary>
    /// Reads a config id and returns its DRCPNProjectile, throwing FormatException when no config
    /// exists, so the constructors are never given a null config.
    /// </summary>
    private static DRCPNProjectile ReadProjectileConfig(NetworkReader reader)
    {
        int configId = reader.ReadVarInt();
        DRCPNProjectile config = DRCPNProjectile.GetConfig(configId);
        if (config == null)
        {
            throw new FormatException($"Invalid projectile config id: {configId}");
        }
        return config;
    }
}
