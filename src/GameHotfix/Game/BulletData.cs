/*
 * Holds one bullet: its shooter, a target unit or target point, and the hit areas, effect names
 * and speed copied from the skill's SkillData. The constructor sets only the ids. One of the
 * SetData overloads must follow, because it loads the skill data that pass-through properties such
 * as SkillTime read.
 */
using GameHotfix.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    /// <summary>
    /// 子弹数据
    /// </summary>
    public class BulletData : UnitDataBase
    {
        public Vector3 Pos { get; private set; } //子弹的位置

        public Vector3 TargetPos { get; private set; }

        public long AttackUID { get; private set; } //攻击者的uid

        public long TargetUID { get; private set; } //目标的uid

        public int SkillId { get; } //技能的id,记录技能表的id

        public string BulletHitEffect { get; private set; } //子弹打击的效果路径

        public int BulletType { get; private set; } //子弹的类型

        public int BulletDamageType { get; private set; } //子弹的伤害类型
        public float SkillTime => _skillData.SkillTime; //刚技能动作的前摇
        public float DamageTime => _skillData.DamageTime; //子弹的飞行时间
        public string SkillEffect => _skillData.SkillEffect; //技能的特效
        public float DamageRadius { get; private set; } //子弹的伤害半径 长宽高都要存

        public float DamageWidth { get; private set; } //子弹的伤害宽度

        public float DamageHeight { get; private set; } //子弹的伤害高度
        
        public float EffectRadius { get; private set; } //子弹的效果半径

        public float EffectWidth { get; private set; } //子弹的效果宽度

        public float EffectHeight { get; private set; } //子弹的效果高度

        public float BulletRange { get; private set; } //子弹的射程
        
        public string BulletHitSound => _skillData.SkillHitAudio; //子弹打击的声音

        public int SummonCount => (int)_skillData.SummonCount; //召唤数量

        private float _bulletMoveSpeed; //移动速度
        private SkillData _skillData; //技能的数据
        
        public BulletData(int skillId, long uid)
        {
            SkillId = skillId;
            UnitUid = uid;
           

        }

        /// <summary>
        /// Unit-target form: sets TargetUID and leaves TargetPos at its default.
        /// </summary>
        public void SetData(long ownerId, Vector3 pos, long targetId)
        {
            AttackUID = ownerId;
            TargetUID = targetId;
            Pos = pos;
            ParseConfig();
        }

        /// <summary>
        /// Point-target form: sets TargetPos and leaves TargetUID at 0.
        /// </summary>
        public void SetData(long ownerId, Vector3 pos, Vector3 targetPos)
        {
            AttackUID = ownerId;
            TargetPos = targetPos;
            Pos = pos;
            ParseConfig();
        }
        
        // 解析技能数据
        private void ParseConfig()
        {
            // If the skill id has no SkillData, the copied fields keep their defaults, and
            // properties that read _skillData directly will throw.
            _skillData = SkillDataModel.Instance.GetSkillData(SkillId);
            if (_skillData == null) return;
            BulletHitEffect = _skillData.BulletHitEffect;
            _bulletMoveSpeed = _skillData.BulletSpeed;
            BulletType = _skillData.BulletType;
            ModelRes = _skillData.BulletRes;
            BulletDamageType = _skillData.BulletDamageType;
            DamageRadius = _skillData.DamageRadius;
            DamageWidth = _skillData.DamageWidth;
            DamageHeight = _skillData.DamageHeight;
            BulletRange = _skillData.BulletRange;
            EffectRadius = _skillData.EffectRadius;
            EffectWidth = _skillData.EffectWidth;
            EffectHeight = _skillData.EffectHeight;


        }

        /// <summary>
        /// Speed is recomputed on every call from the live hero and BattleModel's current bonus, so
        /// a changed bonus shows up on the next call, even for an existing bullet.
        /// </summary>
        public float GetBulletMoveSpeed()
        {
            var per = 1f;
            // The bonus applies only when the shooter is the hero. For example, a bonus of 20
            // turns speed 10 into 12.
            if (AttackUID == BattleManager.Instance.Hero.GetUnitData<HeroData>().UnitUid)
            {
                per = (100 + BattleModel.Instance.GetHeroAttribute(AttributeConst.BulletMoveSpeedAddPer)) * 0.01f;
            }
            return _bulletMoveSpeed * per;
        }
    }
}
