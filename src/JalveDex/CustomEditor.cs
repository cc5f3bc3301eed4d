/*
 * Holds a static table from id to sound label, plus an empty CustomEditor class.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalveDex
{
    public class SoundDataKV
    {
        /// <summary>
        /// Ids 0 to 19 are contiguous, with 0 as the none entry. The table is public, static and
        /// writable, so any change is seen everywhere.
        /// </summary>
        public static IDictionary<long, string> m_sound = new Dictionary<long, string>
        {
            {0, "无"},
            {1, "箱子资源碰撞声"},
            {2, "玻璃资源安全碰撞声"},
            {3, "玻璃资源非安全碰撞声"},
            {4, "NPC跳过来声音"},
            {5, "NPC跳下去声音"},
            {6, "NPC跳隔过声音"},
            {7, "NPC播报声音"},
            {8, "NPC被击中声音"},
            {9, "NPC被击中声音(扭曲0.8可调节音调)"},
            {10, "3D监视器播放声音"},
            {11, "掩体掏出声"},
            {12, "掩体收回声"},
            {13, "拿武器声1"},
            {14, "拿武器声2"},
            {15, "展开换弹夹换弹声音"},
            {16, "关闭换弹夹换弹声"},
            {17, "放人装载载具声音"},
            {18, "专家轨道导弹进入大气层"},
            {19, "展开折叠物体声音"},
        };
    }

    public class CustomEditor
    {

    }

}
