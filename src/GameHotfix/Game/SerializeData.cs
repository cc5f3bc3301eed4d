using System;

namespace GameHotfix.Game
{
    /// <summary>
    /// 序列化数据,所有继承此类的数据，都会被序列化到本地
    /// </summary>
    [Serializable]
    public class SerializeData
    {
        /// <summary>
        /// 序列化类型
        /// </summary>
        [NonSerialized]
        public LocalDataType Type;

        /// <summary>
        /// 序列化数据
        /// </summary>
        public void Save()
        {
            // Type must be set before saving, since it is the PlayerPrefs key; Deserialize sets
            // it.
            LocalDataManager.Serializable(this);
        }
    }
}
