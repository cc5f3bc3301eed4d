/*
 * Hero data facade. Init builds a RolePack with its starting role, and the attribute, skill and
 * selected-role queries read that pack's first role, so Init must run first.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class HeroModel : DataModelBase<HeroModel>
    {
        private RolePack _rolePack;

        public void Init()
        {
            _rolePack = RolePack.Init();
        }

        public float GetAttribute(int attr)
        {

            return _rolePack.GetAttribute(attr);
        }

        public int GetSkillID()
        {
            return _rolePack.GetSkillID();
        }

        public Role GetSelectRole()
        {
            return _rolePack.roles[0];
        }
    }
}
