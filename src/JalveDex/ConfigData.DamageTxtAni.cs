/*
 * Holds tunable values for floating damage text animations, edited as an asset. One set covers
 * headshot text, and another covers ordinary and summon damage text. Durations are stored as ints
 * and fade times as floats.
 */
using UnityEngine;

namespace JalveDex
{
    [CreateAssetMenu(menuName = "DamageTxtAniCfg")]
    public class DamageTxtAniCfg : ScriptableObject
    {
        /// <summary>
        /// The headers describe the headshot sequence. The text appears offset upward at scale 1.5,
        /// shrinks to 0.8 over Time1 and grows back to 1.0 over Time2. It then waits Time3, rises
        /// in two stages over Time4 and Time5 toward heights Move1 and Move2, waits Time6, and
        /// fades over m_nPartAniFadeTime.
        /// </summary>
        [Header("爆头动画：文字出现时的位置偏移")]
        public float m_nPartAniStartOffSetY = 150;
        
        [Header("爆头动画：文字出现时显示的大小")]
        public float m_nPartAniShowScale = 1.5f;
        
        [Header("爆头动画：文字最小缩放")]
        public float m_nPartAniMinScale = 0.8f;
        
        [Header("爆头动画：文字正常显示的大小")]
        public float m_nPartAniEndScale = 1.0f;
        
        [Header("爆头动画：文字缩小的时长")]
        public int m_nPartAniTime1 = 67;

        [Header("爆头动画：文字大小还原的时长")]
        public int m_nPartAniTime2 = 67;
        
        [Header("爆头动画：等待向上移动时长")]
        public int m_nPartAniTime3 = 600;
        
        [Header("爆头动画：第一阶段向上移动时长")]
        public int m_nPartAniTime4 = 200;
        
        [Header("爆头动画：第二阶段向上移动时长")]
        public int m_nPartAniTime5 = 100;
        
        [Header("爆头动画：等待隐藏时长")]
        public int m_nPartAniTime6 = 500;
        
        [Header("爆头动画：偏移最高点1")]
        public int m_nPartAniMove1 = 110;
        [Header("爆头动画：偏移最高点2")]
        public int m_nPartAniMove2 = 100;
        
        [Header("爆头伤害字动画消失渐隐时间")] 
        public float m_nPartAniFadeTime = 0.33f;

        [Header("普通伤害字动画：文字出现时的位置偏移")]
        public float m_nComAniStartOffSetY = 10;

        /// <summary>
        /// Angles and distances come in min/max pairs. With the defaults, ordinary text angles span
        /// 15 to 40 and summon text angles 50 to 75, so the two ranges do not overlap.
        /// </summary>
        [Header("普通伤害字动画：最小角度限制")]
        public float m_fComAniMinAngle = 15;
        
        [Header("普通伤害字动画：最大角度限制")]
        public float m_fComAniMaxAngle = 40;
        
        [Header("召唤物伤害字动画：最小角度限制")]
        public float m_fComCallMinAngle = 50;
        
        [Header("召唤物伤害字动画：最大角度限制")]
        public float m_fComCallMaxAngle = 75;

        [Header("普通伤害字动画：最小距离")]
        public float m_fComAniMinDis = 80;
        
        [Header("普通伤害字动画：最大距离")]
        public float m_fComAniMaxDis = 150;
        
        [Header("普通伤害字动画：结束时的缩放")]
        public float m_fComEndScale = 0.25f;
        
        [Header("普通伤害字动画：第一阶段位移距离")]
        public int m_nComAniMove1 = 50;
        
        [Header("普通伤害字动画：第一阶段位移时长")]
        public int m_nComAniTime1 = 67;
        
        [Header("普通伤害字动画：第二阶段位移时长")]
        public int m_nComAniTime2 = 100;

        [Header("普通伤害字动画：第三阶段缩放时长")]
        public int m_nComAniTime3 = 200;
        
        [Header("普通伤害字动画：等待隐藏时长")]
        public int m_nComAniTime4 = 1000;
        
        /// <summary>
        /// Despite the Part prefix, its header assigns this fade time to ordinary damage text.
        /// </summary>
        [Header("普通伤害字动画消失渐隐时间")] 
        public float m_nPartAniFadeTime2 = 0.2f;
    }
}
