/*
 * Pools buff instances that wrap a BuffDef and expose its fields, along with the uids of the unit
 * that owns the buff and the unit that created it. ConstructBuffData reuses a queued instance when
 * one exists, and Collect clears an instance and queues it again.
 */
using System.Collections;
using System.Collections.Generic;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BuffData
    {
        public long BuffOwnerUID { get; set; }

        public long BuffCreateUID { get; set; }
        public int AttributeKey => _buffDef.AttrKey;
        public int BuffType => _buffDef.Type;
        public int EffectType => _buffDef.EffectType;
        public float Interval => _buffDef.Interval; //间隔时间
        public float DurationTime => _buffDef.Duration; //持续时间
        public int BuffId => _configId; //取buffdef的id

        public int ValueType => _buffDef.ValueType;

        public int Value => _buffDef.Value;

        public string Sound => _buffDef.Sound;

        public string Effect => _buffDef.Effect;

        private int _configId;
        
        private BuffDef _buffDef;
        
        private static readonly Queue<BuffData> _buffDataPool = new Queue<BuffData>();
        
        public static BuffData ConstructBuffData(int configId, long owner, long creator)
        {
            // Reuses a pooled instance if there is one. If the config id has no BuffDef, InitBuff
            // logs and null is returned.
            var data = _buffDataPool.Count > 0 ? _buffDataPool.Dequeue() : new BuffData();

            data.BuffOwnerUID = owner;
            data.BuffCreateUID = creator;
            return data.InitBuff(configId);
        }

        public static BuffData ConstructBuffData(BuffDef def)
        {
            var data = _buffDataPool.Count > 0 ? _buffDataPool.Dequeue() : new BuffData();
            return data.InitBuff(def);
        }

        public static void Collect(BuffData data)
        {
            // Reset clears the def and both uids but not _configId. Reading a def-backed property
            // afterwards throws a NullReferenceException until the next InitBuff.
            data.Reset();
            _buffDataPool.Enqueue(data);
        }

        private BuffData InitBuff(int configId)
        {
            _configId = configId;
            return InitBuff(BuffConfig.Get(configId));
        }

        private BuffData InitBuff(BuffDef def)
        {
            _buffDef = def;
            if (_buffDef == null)
            {
                Logger.LogMagenta($"{nameof(BuffData)}.{nameof(InitBuff)}() => buff配置找不到");
                return null;
            }

            _configId = def.ID;
            return this;
        }

        private void Reset()
        {
            _buffDef = null;
            BuffOwnerUID = 0;
            BuffCreateUID = 0;
        }

        public bool IsSameEffect(BuffData data)
        {
            if (data == null) return false;
            // Two buffs match by type and attribute key even when their ids differ.
            return data.BuffType == BuffType && data.AttributeKey == AttributeKey;
        }
    }
}
