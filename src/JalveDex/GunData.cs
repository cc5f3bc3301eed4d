/*
 * Bundles a gun's type, entity id and an untyped argument list, taking the partner flag from the
 * list's fifth element, which must be a boxed bool.
 */
using System.Collections;
using UnityEngine;

namespace JalveDex
{
    public class GunData
    {
        public GunOtherType m_Type;
        public int m_nEntityID;
        public ArrayList m_szData;
        public int m_UniquedID;
        public bool m_IsPartner = false;
        public GunData(int entityID, GunOtherType nType, ArrayList szData)
        { 
            m_Type = nType;
            m_nEntityID = entityID;
            m_szData = szData;
            m_IsPartner = (bool)szData[4];
        }

    }
}
