/*
 * A unit data event with only a type string and no payload of its own.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 单元数据事件派发
    /// </summary>
    public class UnitDataEvent : BaseEvent
    {
        public UnitDataEvent(string type) : base(type) { }
    }
}
