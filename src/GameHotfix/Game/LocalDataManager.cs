/*
 * Holds the game's saved data objects as static properties. Init loads them from PlayerPrefs, and
 * a data object's Save writes it back through Serializable. Each object is stored as LitJson JSON
 * under a key named after its LocalDataType. Init must run before any property is read, since the
 * properties are null until then, and before models such as GuideModel that use them.
 */
using LitJson;
using System;
using UnityEngine;
using GameInit.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// 本地数据管理
    /// </summary>
    public static class LocalDataManager
    {
        /// <summary>
        /// 获取全局设置数据
        /// </summary>
        public static GlobalSettingData SettingData { get; private set; }

        /// <summary>
        /// 获取玩家数据
        /// </summary>
        public static PlayerData PlayerData { get; private set; }

        /// <summary>
        /// 获取购买数据
        /// </summary>
        public static ShopBuyData ShopBuyData { get; private set; }

        /// <summary>
        /// 获取新手引导数据
        /// </summary>
        public static GuideData GuideData { get; private set; }
        /// <summary>
        /// 获取用户数据
        /// </summary>
        public static UserData UserData { get; private set; }
        /// <summary>
        /// 获取装备数据
        /// </summary>
        public static EquipPackData EquipPackData { get; private set; }
        /// <summary>
        /// 获取天赋数据
        /// </summary>
        public static TalentData TalentData { get; private set; }
        /// <summary>
        /// 获取主动技能数据
        /// </summary>
        public static ActiveSkillData ActiveSkillData { get; private set; }
        /// <summary>
        /// 获取关卡数据
        /// </summary>
        public static BattleData BattleData { get; private set; }



        /// <summary>
        /// 初始化数据
        /// </summary>
        public static void Init()
        {
 
            SettingData = Deserialize<GlobalSettingData>(LocalDataType.SettingData);
            PlayerData = Deserialize<PlayerData>(LocalDataType.PlayerData); 
            ShopBuyData = Deserialize<ShopBuyData>(LocalDataType.ShopBuyData); 
            GuideData = Deserialize<GuideData>(LocalDataType.GuideData);
            UserData = Deserialize<UserData>(LocalDataType.UserData);
            TalentData = Deserialize<TalentData>(LocalDataType.TalentData);
            ActiveSkillData = Deserialize<ActiveSkillData>(LocalDataType.ActiveSkillData);
            EquipPackData = Deserialize<EquipPackData>(LocalDataType.EquipPackData);
            BattleData = Deserialize<BattleData>(LocalDataType.BattleData);

            InitData();
        }

        private static void InitData()
        {
            // A zero time means the value has never been set, so the idle-claim clock starts now
            // and is saved at once.
            if (UserData.lastIdleClaimTime == 0)
            {
                UserData.lastIdleClaimTime = DateUtils.GetSeconds();
                UserData.Save();
            }
        }

        /// <summary>
        /// 序列化数据T
        /// </summary>
        /// <param name="data">要序列化的数据</param>
        public static void Serializable<T>(T data) where T : SerializeData
        {
            try
            {
                // The key is the object's Type, which Deserialize set. Any exception is only
                // logged, so the caller is not told that the save failed.
                string json = JsonMapper.ToJson(data);
                PlayerPrefs.SetString(data.Type.ToString(), json);
                PlayerPrefs.Save();
            }
            catch (Exception e)
            {
                GameInit.Framework.Logger.LogError($"LocalDataManager.Serializable() => 序列化数据出错，保存失败, Error:{e.Message}");
            }
        }

        /// <summary>
        /// 反序列化数据
        /// </summary>
        /// <typeparam name="T">反序列化的数据类型</typeparam>
        /// <param name="dataType">数据类型</param>
        public static T Deserialize<T>(LocalDataType dataType) where T : SerializeData, new()
        {
            T data = default;
            try
            {
                // A missing key or an empty string yields a fresh instance with constructor
                // defaults; unreadable JSON also falls back to a fresh instance after logging.
                var json = PlayerPrefs.HasKey(dataType.ToString()) ? PlayerPrefs.GetString(dataType.ToString()) : "";
                data = string.IsNullOrEmpty(json) ? new T() : JsonMapper.ToObject<T>(json);
            }
            catch (Exception e)
            {
                data = new T();
                GameInit.Framework.Logger.LogError($"LocalDataManager.Deserialize() => 反序列化数据出错，Error:{e.Message}");
            }
            // Type is set after loading so that the object's later Save writes back to the same
            // key.
            data.Type = dataType;
            return data;
        }
    }
}
