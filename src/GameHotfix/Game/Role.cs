/*
 * A playable role identified by a hero config ID, whose attributes come from that hero config.
 * GetAttribute adds the config's matching extra attribute pair to the base stat field, then clamps
 * the sum to the attribute's Min and Max. GetAttribution gathers every configured attribute into a
 * dictionary.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class Role
    {
        public int id;

        public Role(int id)
        {
            this.id = id;
        }

        public HeroDef GetRoleCfg()
        {
            return HeroConfig.Get(id);
        }

        public int GetSkillID()
        {
            // Requires a hero config for id; cfg is used without a null check.
            var cfg = HeroConfig.Get(id);
            return cfg.SkillId;
        }
        public float GetAttribute(int attr)
        {
            var value = 0.0f;
            var defaultAttribute = GetRoleCfg();
            var cfgAttrs = AttributeModel.ParseAttrStr(defaultAttribute.AttrKey, defaultAttribute.AttrValue);
            // Only the first pair with this attribute ID counts, because the loop breaks there.
            foreach (var cfgAttr in cfgAttrs)
            {
                if (cfgAttr.Key == attr)
                {
                    value += cfgAttr.Value;
                    break;
                }
            }
            // Ten attribute types also take a base value from the hero definition; other types use
            // only the pairs.
            switch (attr)
            {
                case (int)AttributeType.MaxHp:
                    value += defaultAttribute.MaxHp;
                    break;
                case (int)AttributeType.Attack:
                    value += defaultAttribute.Attack;
                    break;
                case (int)AttributeType.Defence:
                    value += defaultAttribute.Defence;
                    break;
                case (int)AttributeType.AttackSpeed:
                    value += defaultAttribute.AttackSpeed;
                    break;
                case (int)AttributeType.MoveSpeed:
                    value += defaultAttribute.MoveSpeed;
                    break;
                case (int)AttributeType.CriticalRate:
                    value += defaultAttribute.CritRate;
                    break;
                case (int)AttributeType.CriticalDamage:
                    value += defaultAttribute.CritDamage;
                    break;
                case (int)AttributeType.DodgeRate:
                    value += defaultAttribute.DodgeRate;
                    break;
                case (int)AttributeType.HitRate:
                    value += defaultAttribute.HitRate;
                    break;
                case (int)AttributeType.AttackRange:
                    value += defaultAttribute.Attackrange;
                    break;
            }

            var defualtData = AttributionConfig.Get(attr);
            // Clamps to the range Min to Max: with Min 0, Max 90 and a raw 105 (5 from the pairs
            // plus an Attack of 100), the result is 90.
            return Math.Max(defualtData.Min, Math.Min(defualtData.Max, value));
        }

        public Dictionary<int, float> GetAttribution(int room = 80101)
        {
            Dictionary<int, float> dic = new Dictionary<int, float>();
            //所有属性值 读配置(按顺序)
            var attriList = AttributeModel.GetAllAttrIDs();
            var rate = 1f;
            // Iterates the attribute IDs in config order; a repeated ID would make Add throw.
            foreach (var type in attriList)
            {
                var value = GetAttribute(type);
                switch (type)
                {
                    case (int)AttributeType.Attack:
                        value *= rate;
                        break;
                    case (int)AttributeType.Defence:
                        value *= rate;
                        break;
                    case (int)AttributeType.MaxHp:
                        value *= rate;
                        break;
                }
                dic.Add(type, value);
            }
            return dic;
        }
    }
}
