/*
 * Editor entry actions. One logs the skill entries that pass PassFirstSkill; another attaches a
 * BindPoseGuaDian filled from GuaDianData and registers its removal.
 */
using System;
using UnityEngine;
using ExcelConfig;
using Ghost.EX;
using GHGame;
using JalveDex;

namespace JalveDex
{
    public partial class EntryEventEditor
    {
        public override void Action()
        {
            string str = "";
            // Names are joined one per line, and Debug.LogError runs even when none pass, logging
            // an empty string.
            foreach (SkillEntry e in entry.Keys)
            {
                if (e.PassFirstSkill())
                    str += e.name + "\n";
            }
            Debug.LogError(str);
        }

        void Clear_GuaDian()
        {
            Transform trans = FindTransform(targetRole);
            BindPoseGuaDian com = trans.gameObject.GetComponent<BindPoseGuaDian>();
            if (com != null)
                GameObject.DestroyImmediate(com);
        }

        void AddRoleSetClearGuaDian()
        {
            // Registered before the component is added, so the removal action Clear_GuaDian
            // destroys it with DestroyImmediate.
            removeActionCall += Clear_GuaDian;
            Transform trans = FindTransform(targetRole);
            BindPoseGuaDian com = trans.gameObject.AddComponent<BindPoseGuaDian>();
            foreach (GuaDianData data in GuaDianData.guaDianDataList)
            {
                com.AddBindPose(data.strTargetName, data.nType);
            }
        }
    }
}
