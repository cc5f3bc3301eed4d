/*
 * Holds the player's roles. Init creates a pack with one role, and the attribute and skill queries
 * read the first role in the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameHotfix.Game
{
    public class RolePack
    {
        public List<Role> roles;

        /// <summary>
        /// Replaces the list, so calling it again discards any roles already added.
        /// </summary>
        void AddFirstRole()
        {
            roles = new List<Role>();
            var role = new Role(100001);
            roles.Add(role);
        }

        public static RolePack Init()
        {
            var rolePack = new RolePack();
            rolePack.AddFirstRole();

            return rolePack;
        }

        public float GetAttribute(int attr)
        {
            var role = roles[0];
            return role.GetAttribute(attr);
        }

        public int GetSkillID()
        {
            var role = roles[0];
            return role.GetSkillID();
        }
    }
}
