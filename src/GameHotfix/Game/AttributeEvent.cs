/*
 * A BaseEvent whose only addition is the UpdateAttribute type name; type and payload go straight
 * to BaseEvent.
 */
using System;
using GameHotfix.Framework;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace GameHotfix.Game
{
    public class AttributeEvent : BaseEvent
    {
        public const string UpdateAttribute = "UpdateAttribute";

        public AttributeEvent(string type, System.Object evtObject) : base(type, evtObject)
        {
        }
    }
}
