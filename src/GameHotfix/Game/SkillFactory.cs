/*
 * Picks the skill action class from SkillType and, for bullet skills, also from BulletType,
 * returning a new action bound to the given SkillData on every call. Several bullet types share
 * one class. Any SkillType without a case leaves the result null, so callers must check for null
 * before using it.
 */
namespace GameHotfix.Game
{
    public static class SkillFactory
    {
        /// <summary>
        /// data must not be null, since its SkillType is read without a check.
        /// </summary>
        public static SkillActionBase CreateSkillAction(SkillData data)
        {
            SkillActionBase skillAction = null;
            // SkillType comes from a cast of the config's EffectType in SkillData, so a config
            // value with no matching case ends in a null result.
            switch (data.SkillType)
            {
                // 单体攻击
                case SkillType.Single:
                    skillAction = new MonsterSkillAction(data);
                    break;
                // 子弹技能
                case SkillType.Bullet:

                    // BulletType is read straight from the base skill config; only 2 and the
                    // grouped values below get special classes.
                    switch (data.BulletType)
                    {
                        //火凤凰的伤害类型
                        case 2:
                            skillAction = new PhoenixSkillAction(data);
                            break;
                        //足球的伤害类型
                        case 4:
                        // Types 4, 5, 6, 7 and 9 all build the same FootBallSkillAction; 8 is not
                        // in this group.
                        case 5:
                        case 6:
                        case 7:
                        case 9:
                            skillAction = new FootBallSkillAction(data);
                            break;
                        
                        default:
                            // Every other BulletType, for example 1, 3 or 8, falls back to the
                            // base bullet action class itself.
                            skillAction = new BulletSkillActionBase(data);
                            break;
                    }
                    break;
                // 扇形技能
                case SkillType.SectorBullet:
                    skillAction = new SectorBulletSkillAction(data);
                    break;
                // 储盾技能
                case SkillType.Shield:
                    skillAction = new ShieldSkillAction(data);
                    break;
                // 召唤技能
                case SkillType.Summon:
                    skillAction = new SummonSkillAction(data);
                    break;
                // 攻击区域特效技能
                case SkillType.TargetAreaEffect:
                    skillAction = new TargetAreaSkillAction(data);
                    break;
                // "技能-吞噬"
                case SkillType.Devouring:
                    skillAction = new DevouringSkillAction(data);
                    break;
                // 矩形（横条/竖条）范围伤害
                case SkillType.RectangleHurt:
                    skillAction = new RectangleHurtSkillAction(data);
                    break;
                // 范围烧伤
                case SkillType.BurnBottle:
                    skillAction = new BurnBottleSkillAction(data);
                    break;
                // 闪电技能
                case SkillType.Lighting:
                    skillAction = new LightingSkillAction(data);
                    break;
                // 陨石
                case SkillType.Meteor:
                    skillAction = new MeteorSkillAction(data);
                    break;
                // 属性加成（每波、生命降低属性加成）
                case SkillType.AttributeAddition:
                    skillAction = new AttributeSkillAction(data);
                    break;
                // 间隔增加属性
                case SkillType.IntervalAddAttribute:
                    skillAction = new IntervalAddAttributeSkillAction(data);
                    break;
                // 暴击+吸血
                case SkillType.AddAttributeOnce:
                    skillAction = new AddAttributeOnceSkillAction(data);
                    break;
                case SkillType.Gatling:
                    skillAction = new GatlingSkillAction(data);
                    break;
                // 物品拾取BUFF
                case SkillType.AddItem:
                    skillAction = new AddItemSkillAction(data);
                    break;
                // 命中怪物后添加buff
                case SkillType.MonsterDamageAddBuff:
                    skillAction = new SkillHitAddBuffAction(data);
                    break;
                // 风翼
                case SkillType.FireWindSkillAction:
                    skillAction = new FireWindSkillAction(data);
                    break;
                // 战斗-吸血
                case SkillType.FireHellSkillAction:
                    skillAction = new FireHellSkillAction(data);
                    break;
                // 击飞
                case SkillType.WaterPushSkillAction:
                    skillAction = new WaterPushSkillAction(data);
                    break;
                // 可配置给任意技能附带buff
                case SkillType.SkillAddBuffOnly:
                    skillAction = new SkillAddBuffOnlyAction(data);
                    break;
                // 武器的疯狂连击技能行动
                case SkillType.WeaponCrazyHit:
                    skillAction = new WeaponCrazyHitAction(data);
                    break;
                // 武器的跟随
                case SkillType.WeaponFollow:
                    skillAction = new WeaponFollowAction(data);
                    break;
                // 肉鸽技能
                case SkillType.RogueSkill:
                    skillAction = new AddRogueSkillAction(data);
                    break;
                // 掉落的可以吸附的回血道具
                case SkillType.HpPickSkill:
                    skillAction = new HpPickSkillAction(data);
                    break;
            }
            // Still null when SkillType matched no case.
            return skillAction;
        }
    }
}
