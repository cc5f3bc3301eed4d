/*
 * Fight entity holding weapon data and the weapon's node transform.
 */
using UnityEngine;
using JalveDex;

namespace JalveDex
{
    //外表脚本
    public class Weapon : FightEntity
    {
        public WeaponData m_WeaponData;
        public Transform m_pWeaponNode;

    }
}
