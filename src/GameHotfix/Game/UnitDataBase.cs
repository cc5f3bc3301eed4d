using GameHotfix.Framework;

namespace GameHotfix.Game
{
    /// <summary>
    /// Identity shared by every battle unit. UnitUid is unique within one battle.
    /// </summary>
    public class UnitDataBase : EventDispatcher
    {
        /// <summary>
        /// 单元类型
        /// </summary>
        public UnitType UnitType { get; protected set; }

        /// <summary>
        /// 资源
        /// </summary>
        public string ModelRes { get; protected set; }

        /// <summary>
        /// 战场唯一Id
        /// </summary>
        public long UnitUid { get; protected set; }

        /// <summary>
        /// 物体配置Id
        /// </summary>
        public int ConfigId { get; protected set; }
    }
}
