/*
 * Computes the player's final attribute values. Weapon, talent and hero values are summed, damage
 * and critical values are scaled by their multiplier attributes, each result is clamped to the
 * table's Min and Max, and some IDs are rounded. GetAttribute can store results in _caches until
 * ClearCache. GetPlayerAttribution collects every configured attribute, and GetAttributionPower
 * turns them into one weighted score.
 */
using System;
using System.Collections.Generic;
using GameInit.Framework;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace GameHotfix.Game
{
    public class AttributeModel : DataModelBase<AttributeModel>
    {
	    public static Action UpdateAttribute;

	    /// <summary>
	    /// Attribute IDs from AttributionConfig, filled on the first GetAllAttrIDs call and reused
	    /// afterwards.
	    /// </summary>
	    private static List<int> _attrList;

	    public static void ChangeAttribute()
	    {
		    UpdateAttribute?.Invoke();
	    }

	    //获取当前战力
	    public static int GetAttributionPower()
	    {
		    // Power is each value times its table weight, and attribute 11 is then added once more
		    // unweighted. For example, 100 with weight 1 contributes 200. The total is truncated
		    // to int.
		    Dictionary<int, float> playerAttribution = GetPlayerAttribution();
		    float power = 0f;
		    
		    foreach (var kv in playerAttribution)
		    {
			    AttributionDef attributionDef = AttributionConfig.Get(kv.Key);
			    if (attributionDef != null)
			    {
				    power += kv.Value * attributionDef.Power;
			    }
		    }

		    float weaponPower = 0f;
		    if (playerAttribution.TryGetValue(11, out weaponPower))
		    {
			    power += weaponPower;
		    }
		    
		    return (int) power;
	    }
	    
	    /// <summary>
	    /// 获取玩家最终属性
	    /// </summary>
	    /// <param name="attr"></param>
	    /// <param name="useCache"></param>
	    /// <returns></returns>
	    public static float GetAttribute(int attr, bool useCache = false)
	    {
		    // With useCache a stored result is returned as is. Without it the value is recomputed
		    // and nothing is stored.
		    if (useCache && _caches.TryGetValue(attr, out var ret))
		    {
			    return ret;
		    }
		    
		    var value = WeaponsModel.Instance.GetAttribute(attr) + TalentModel.GetAttribute(attr) +  HeroModel.Instance.GetAttribute(attr);

		    // 伤害、暴击、暴伤的万分比
		    switch (attr)
		    {
			    case AttributionConstants.Damage:
				    // The multiplier is added to 1: base damage 200 with multiplier 0.25 gives
				    // 250. The multiplier itself is read without the cache.
				    value *= (1f+ GetAttribute(AttributionConstants.DamageMultiplier));
				    break;
			    case AttributionConstants.Critical:
				    value *= (1f+ GetAttribute(AttributionConstants.CriticalMultiplier));
				    break;
			    case AttributionConstants.CriticalDamage:
				    value *= (1f+ GetAttribute(AttributionConstants.CriticalDamageMultiplier));
				    break;
		    }

			//属性限制
			AttributionDef attributionDef = AttributionConfig.Get(attr);
		    // AttributionConfig needs a row for attr, since Min and Max are read with no null
		    // check.
		    value = Math.Max(attributionDef.Min, Math.Min(attributionDef.Max, value));

			//属性格式化
			var result = FormatAttrValue(attr, value);
			
		    // Only the first result per attribute is kept. Cached reads return it until ClearCache
		    // runs.
		    if (useCache && !_caches.ContainsKey(attr))
			    _caches.Add(attr, result);
		    return result;
	    }

	    public static void ClearCache()
	    {
		    _caches.Clear();
	    }

	    /// <summary>
	    /// Attribute 11 and the three scaled attributes are rounded to whole numbers, so 249.6
	    /// becomes 250. Others pass through unchanged.
	    /// </summary>
	    public static float FormatAttrValue(int attr, float value)
	    {
		    switch (attr)
		    {
			    case 11:
			    case AttributionConstants.Damage:
			    case AttributionConstants.Critical:
			    case AttributionConstants.CriticalDamage:
				    return Mathf.Round(value);
		    }
		    return value;
	    }

	    private static Dictionary<int, float> _caches = new Dictionary<int, float>();
	    

	    public static Dictionary<int, float> GetPlayerAttribution()
	    {
		    Dictionary<int, float> dictionary = new Dictionary<int, float>();
		    var ids = GetAllAttrIDs();
		    foreach (var id in ids)
		    {
			    // Multipliers are listed as 0 because they already act inside their base
			    // attributes' values, so they add nothing to power.
			    float value = id switch
			    {
				    AttributionConstants.DamageMultiplier
					    or AttributionConstants.CriticalDamageMultiplier
					    or AttributionConstants.CriticalMultiplier => 0,
				    _ => GetAttribute(id),
			    };
			    dictionary.Add(id,value);
		    }
		    return dictionary;
	    }
	    public static Dictionary<int, float> GetHeroAttribution(int id, int room)
	    {
		    Role role = new Role(id);
		    return role.GetAttribution(room);
	    }

	    /// <summary>
	    /// Pairs two comma lists by position: "1,2" and "10,0.5" give {1:10, 2:0.5}. A pair is
	    /// skipped when either part fails IsValid, and values needs at least as many entries as
	    /// keys.
	    /// </summary>
	    public static Dictionary<int, float> ParseAttrStr(string keys, string values)
	    {
		    var ks = keys.Split(new char[] {','});
		    var vs = values.Split(new char[] {','});
		    var dictionary = new Dictionary<int, float>();
		    for (var i = 0; i < ks.Length; i++)
		    {
			    if(ks[i].IsValid() && vs[i].IsValid())
				    dictionary.Add(int.Parse(ks[i]), float.Parse(vs[i]));
		    }
		    return dictionary;
	    }
	    /// <summary>
	    /// Rare attributes take priority and are joined with no separator: type 0 shows a plain
	    /// bonus, type 1 a percentage (0.15 gives +15%). Otherwise the skill description at
	    /// SkillID*100+SkillLevel is used, and with neither the result is empty.
	    /// </summary>
	    public string GetSkillAttr(EquipmentDef equipCfg)
	    {
		    if (equipCfg.AttrRareKey != "0" && equipCfg.AttrRareKey != "")
		    {
			    Dictionary<int, float> value = ParseAttrStr(equipCfg.AttrRareKey, equipCfg.AttrRareValue);
			    string str = "";
			    
			    foreach (var item in value)
			    {
				    AttributionDef attributionDef = AttributionConfig.Get(item.Key);
				    switch (attributionDef.Type)
				    {
					    case 0:
						    str += LocationManager.GetLanguage(attributionDef.Name)+" +"+item.Value.ToString();
						    break;
					    case 1:
						    str += LocationManager.GetLanguage(attributionDef.Name) + " +" + Mathf.Round(item.Value * 100f).ToString() + "%";
						    break;
				    }
			    }

			    return str;
		    }
		    else if (equipCfg.SkillID != 0)
		    {
			    int id = equipCfg.SkillID * 100 + equipCfg.SkillLevel;
			    string str = LocationManager.GetLanguage(SkillLevelConfig.Get(id).Description);
			    return str;
		    }

		    return string.Empty;

	    }

	    /// <summary>
	    /// Built once, so IDs added to AttributionConfig after the first call are not seen.
	    /// </summary>
	    public static List<int> GetAllAttrIDs()
	    {
		    if (_attrList == null)
		    {
			    _attrList = new List<int>();
			    foreach (var kv in AttributionConfig.GetDefDic())
			    {
				    _attrList.Add(kv.Key);
			    }
		    }
		    return _attrList;
	    }
   }
}
