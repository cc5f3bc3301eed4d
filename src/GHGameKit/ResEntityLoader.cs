using System;
using System.Collections.Generic;
using UnityEngine;

namespace GHGameKit
{
    /// <summary>
    /// Shows and hides the game's local entities (effects, chains, views) by serial id: an entity
    /// is an object with its logic component, shown with its data and hidden (destroyed) by id.
    /// </summary>
    public class ResEntityLoader
    {
        private int m_nSerialId;
        private readonly Dictionary<int, BasicEntityLogic> m_szEntity = new Dictionary<int, BasicEntityLogic>();

        public int GenerateSerialId() => ++m_nSerialId;

        /// <summary>An entity of the given logic type, shown with its data under id.</summary>
        public BasicEntityLogic ShowEntity(int id, Type logicType, object userData, string name = null)
        {
            HideEntity(id);
            var go = new GameObject(name ?? logicType.Name);
            var logic = (BasicEntityLogic)go.AddComponent(logicType);
            m_szEntity[id] = logic;
            logic.Show(id, userData);
            return logic;
        }

        public BasicEntityLogic GetEntity(int id) => m_szEntity.TryGetValue(id, out var logic) && logic != null ? logic : null;

        public void HideEntity(int id)
        {
            if (!m_szEntity.Remove(id, out BasicEntityLogic logic) || logic == null) return;
            logic.Hide(false, null);
            UnityEngine.Object.Destroy(logic.gameObject);
        }

        public void HideEntity(BasicEntityLogic logic)
        {
            if (logic != null) HideEntity(logic.Id);
        }
    }
}

namespace JalveDex
{
    /// <summary>The entity loader's helpers as the game calls them.</summary>
    public static class EntityExtension
    {
        public static int GenerateSerialId(this GHGameKit.ResEntityLoader loader) => loader.GenerateSerialId();
    }
}
