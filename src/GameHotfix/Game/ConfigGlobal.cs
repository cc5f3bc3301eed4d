/*
 * Shared numeric codes for attributes, buffs, bullets, guide steps, items, storage slots, menus,
 * shops, skills, stages, talents, windows and unit kinds, with no state or behaviour. The static
 * classes give const fields of type int, or uint for window ids. The enums give typed values that
 * still cast to and from their numbers. Code elsewhere compares or switches on these numbers. A
 * const value is copied into each assembly that uses it at build time, so changing a number here
 * needs those assemblies rebuilt too.
 */
namespace GameHotfix.Game
{
    /// <summary>
    /// Ids fall in ranges with gaps between them: 11 to 23, 31 to 39, 41 to 46, 51 to 56, 101 to
    /// 105 and 201 to 214. Nothing here checks for clashes, so a new id must avoid every number
    /// already taken, including the alias below.
    /// </summary>
    public static class AttributeType
    {
        public const int Power = 11;
        public const int MaxHp = 12;
        public const int Attack = 13;
        public const int Defence = 14;
        public const int MaxHpPer = 15;
        public const int AttackPer = 16;
        public const int DefencePer = 17;
        public const int MaxHpInit = 18;
        public const int AttackInit = 19;
        public const int DefenceInit = 20;
        public const int AttackSpeed = 21;
        /// <summary>
        /// AttackInterval is not a separate id. It equals AttackSpeed, 21, so a lookup by either
        /// name reads the same entry, and a switch cannot list both as case labels.
        /// </summary>
        public const int AttackInterval = AttackSpeed;
        public const int MoveSpeed = 22;
        public const int Recoil = 23;
        public const int CriticalRate = 31;
        public const int CriticalDamage = 32;
        public const int DodgeRate = 33;
        public const int HitRate = 34;
        public const int IncreaseDmg = 35;
        public const int ReduceDmg = 36;
        public const int ResistControl = 37;
        public const int HealDeal = 38;
        public const int HealGet = 39;
        /// <summary>
        /// Each damage id plus 10 gives the resist id with the same suffix. For example, DmgFire 43
        /// plus 10 is ResistFire 53, and DmgCold 46 plus 10 is ResistCold 56.
        /// </summary>
        public const int DmgDirect = 41;
        public const int DmgBoom = 42;
        public const int DmgFire = 43;
        public const int DmgThunder = 44;
        public const int DmgPoison = 45;
        public const int DmgCold = 46;
        public const int ResistDirect = 51;
        public const int ResistBoom = 52;
        public const int ResistFire = 53;
        public const int ResistThunder = 54;
        public const int ResistPoison = 55;
        public const int ResistCold = 56;
        public const int AttackRange = 101;
        public const int BulletMoveSpeed = 102;
        public const int CurrentHp = 103;
        public const int GetItemRate = 104;
        public const int AddGold = 105;
        public const int NearDefense = 201;
        public const int FarDefense = 202;
        public const int BossDefense = 203;
        public const int FullHpAttack = 204;
        public const int HpDropRate = 205;
        public const int Hp80Attack = 206;
        public const int BeAttack = 207;
        public const int BeAttackRate = 208;
        public const int BeAttack20 = 209;
        public const int FullHpSkillDamage = 210;
        public const int Hp80SkillDamage = 211;
        public const int Hp20Reduce = 212;
        public const int Hp50Reduce = 213;
        public const int Relive = 214;
    }

    /// <summary>
    /// Buff kinds run from 1 to 8 with no gaps. The first two carry the same trailing note but are
    /// distinct values, 1 and 2.
    /// </summary>
    public static class BuffType
    {
        public const int ATTRIBUTE_BUFF = 1; //属性buff
        public const int ATTRIBUTE_DEBUFF = 2; //属性buff
        public const int DEATH_TRIGGER = 3; //触发型buff
        public const int TREATMENT_ALL_FRIENDLY_UNIT_BUFF = 4; //持续治疗buff APPLY_IMMEDIATE
        public const int SHIELD_BUFF = 5; //护盾buff
        public const int SUMMON_BUFF = 6; //召唤buff
        public const int FLASH_BUFF = 7; //请闪buff
        public const int ROUND_ATTRIBUTE_BUFF = 8; //回合属性buff
    }

    /// <summary>
    /// Damage shapes are numbered 1 to 4 as plain ints, so nothing restricts a variable of this
    /// kind to those four numbers.
    /// </summary>
    public static class BulletConst
    {
        /// <summary>
        /// 伤害类型-点
        /// </summary>
        public const int DAMAGE_TYPE_POINT = 1;

        /// <summary>
        /// 伤害类型-矩形
        /// </summary>
        public const int DAMAGE_TYPE_RECT = 2;

        /// <summary>
        /// 伤害类型-圆形
        /// </summary>
        public const int DAMAGE_TYPE_CIRCLE = 3;

        /// <summary>
        /// 伤害类型-英雄
        /// </summary>
        public const int DAMAGE_TYPE_HERO = 4;
    }

    /// <summary>
    /// 子弹类型 根据表格里面的bulletMove
    /// </summary>
    public static class BulletType
    {
        /// <summary>
        /// Per the summary above, these numbers follow the bulletMove column of a table, so each
        /// value must match the number used there. They run from 1 to 12 with no gaps.
        /// </summary>
        public const int MoveToTargetPoint = 1; //线性移动到制定位置，默认一开始就对准怪物
        public const int MoveToTargetWithoutRemove = 2;
        public const int Puncture = 3; //穿透: goes on after a hit
        public const int Football = 4; //Football足球
        public const int Boomerang = 5; //Boomerang回旋镖
        public const int RocketBullet = 6; //rocket火箭弹
        public const int FootBallPlus = 7; //FootBallPlus足球+
        public const int BurnBottle = 8; //燃烧瓶
        public const int BoomerangPlus = 9; //回旋镖+
        public const int WaterPush = 10; //碳素水
        public const int CrazyHit = 11; //狂乱冲击
        public const int Follow = 12; //疾风袭影
    }

    /// <summary>
    /// Guide steps carry explicit numbers from 0 to 31 in declaration order. Each step's value is
    /// fixed by its number, not by its position, so adding a step means picking a number not yet
    /// used.
    /// </summary>
    public enum GuideId
    {
        BattleTips1 = 0, //战斗提示第1步
        BattleTips2 = 1, //战斗提示第2步
        BattleExp = 2, //武器获得经验
        HandTips = 3, //打开道具栏提示
        HandDrag = 4, //拖动道具安装到武器
        RogueTips = 5, //肉鸽三选一提示
        RogueSelect = 6, //选择第一个提示
        FailTips = 7, //关卡失败提示
        FailEquip = 8, //失败点击装备升级
        FailReturn = 9, //失败点击返回主界面
        VictoryTips = 10, //关卡胜利提示
        VictoryEquip = 11, //胜利点击装备升级
        VictoryReturn = 12, //胜利点击返回主界面
        SkillView = 13, //技能打开技能界面
        SkillSelect = 14, //技能点击技能槽
        SkillClick = 15, //技能点击技能
        SkillGet = 16, //技能获取技能卡
        SkillEquip = 17, //技能安装技能卡
        SkillTips = 18, //技能已经获得技能
        TalentView = 19, //天赋打开天赋界面
        TalentClick = 20, //天赋点击天赋
        TalentUpgrade = 21, //天赋点击升级
        ShopTips = 22, //商城引导打开商城
        ShopView = 23, //点击打开商店
        GoldKeyDraw = 24, //商店点击免费抽
        DrawTips = 25, //抽卡引导页
        EquipView = 26, //装备打开装备界面
        EquipClick = 27, //装备界面点击
        EquipButton = 28, //装备界面升级
        EquipTips = 29, //装备飞行道具
        HomeView = 30, //主界面关闭
        StartBattle = 31, //开始挑战引导
        /// <summary>
        /// Over has no explicit number, so it takes one more than the member above it, which is 32
        /// after StartBattle's 31. Its value changes if a step is added directly above it.
        /// </summary>
        Over, //引导结束
    }

    /// <summary>
    /// Item ids are large fixed numbers and are not in name order: Gold is 209001, Power 209002 and
    /// Diamond 209003.
    /// </summary>
    public static class ItemID
    {
        public const int Gold = 209001; //金币
        public const int Diamond = 209003; //钻石
        public const int Power = 209002; //能量
        public const int Exp = 209004; //经验
        public const int GoldKey  = 209006; //金色钥匙
        public const int TalentSkill   = 209013; //天赋技能
        public const int RandomBlue   = 300001; //随机蓝色道具
        public const int RandomEquip   = 300003; //随机装备
    }
    
    public enum ItemPlace
    {
        Shop = 0, //商店
        Box = 1, //宝箱
        EquipView = 2, //装备界面
        EquipDialogView = 3, //装备弹窗
        /// <summary>
        /// Null takes the next number after EquipDialogView's 3, so it is 4.
        /// </summary>
        Null,
    }

    public static class ItemType
    {
        /// <summary>
        /// Item categories run from 0 to 3. Blue still holds 2, even though its note marks it as no
        /// longer used.
        /// </summary>
        public const int Item = 0; //物品
        public const int Equip = 1; //武器 或者装备
        public const int Blue = 2; //蓝色道具 （已经废弃了）
        public const int RandomItem = 3; //随机道具
    }

    /// <summary> 存储类型枚举 </summary>
    public enum LocalDataType
    {
        /// <summary>
        /// SettingData is 0, so a default or zeroed LocalDataType equals SettingData.
        /// </summary>
        SettingData = 0, //设置数据
        PlayerData = 1, //玩家数据
        ShopBuyData = 2, //商店购买数据
        GuideData = 3, //新手引导数据
        UserData = 4, //用户数据
        TalentData = 5, //天赋数据
        EquipPackData = 6, //装备背包数据
        BattleData = 7, //战斗
        ActiveSkillData = 8, //活跃技能
    }

    public enum MenuType
    {
        Shop = 0, //商店
        Equip = 1, //装备
        Home = 2, //主页
        Talent = 3, //天赋
        Skill = 4, //技能
    }
    
    public enum RogueType
    {
        /// <summary>
        /// Numbering starts at 1, so default(RogueType), which is 0, matches no named member.
        /// </summary>
        Weapon=1,
        Hand=2,
        Active=3,
        Other=4,
        /// <summary>
        /// Buff is a second name for Other, both 4. ToString on that value may give either name,
        /// and a switch cannot have both cases.
        /// </summary>
        Buff=Other,
    }

    public enum ShopFreeType
    {
        /// <summary>
        /// Buy is 0, so a default ShopFreeType is Buy.
        /// </summary>
        Buy = 0,
        Free = 1,
        Video = 2,
    }
    
    public enum ShopPlacement
    {
        /// <summary>
        /// Placements start at 1, so a default ShopPlacement, which is 0, has no name. The same
        /// holds for ShopRaffleType, whose tiers run from 1 to 3.
        /// </summary>
        Diamond = 1,
        Gold = 2,
        DailyHeroes = 3,
        Gift = 4,
        ADS = 5,
    }

    public enum ShopRaffleType
    {
        Low = 1,
        High = 2,
        Pro = 3,
    }

    public enum SkillType
    {
        /// <summary>
        /// Skill numbers start at 1 and skip 8 and 13. Casting either of those ints gives a value
        /// with no name, and Enum.IsDefined returns false for it.
        /// </summary>
        Single = 1, //单体
        Bullet = 2, //子弹
        SectorBullet = 3, //扇形子弹
        Shield = 4, //护盾
        Summon = 5, //召唤
        TargetAreaEffect = 6, //目标区域效果
        Devouring = 7, //吞噬
        AttributeAddition = 9, //属性叠加
        RectangleHurt = 10, //矩形伤害
        BurnBottle = 11, //燃烧瓶
        Lighting = 12, //闪电链
        IntervalAddAttribute = 14, //间隔叠加属性
        AddAttributeOnce = 15, //直接增加属性
        Gatling = 16, //gatling
        AddItem = 17, //增加道具
        Meteor = 18, //陨石
        MonsterDamageAddBuff = 19, //怪物进入伤害添加buff
        /// <summary>
        /// Members from here on have explicit numbers, 20 to 27, but no trailing notes.
        /// </summary>
        FireWindSkillAction = 20,
        FireHellSkillAction = 21,
        WaterPushSkillAction = 22,
        SkillAddBuffOnly = 23,
        WeaponCrazyHit = 24,
        WeaponFollow = 25,
        RogueSkill = 26,
        HpPickSkill = 27,
    }

    public enum SortType
    {
        /// <summary>
        /// Slot is 0, so a default SortType is Slot.
        /// </summary>
        Slot = 0, //战位排序
        Rare = 1, //稀有度排序
        Grade = 2, //等级排序
    }

    public enum StageType
    {
        /// <summary>
        /// None is 0, so a default StageType is None.
        /// </summary>
        None = 0, //无
        InitStage = 1, //初始阶段
        HomeStage = 2, //主界面阶段
        BattleStage = 3, //战斗阶段
    }

    public enum TalentStatus
    {
        /// <summary>
        /// Unlock is 0, so a default TalentStatus is Unlock.
        /// </summary>
        Unlock = 0, //未解锁
        Waiting = 1, //等待
        Lock = 2, //已锁定
    }

    /// <summary>
    /// 窗口ID
    /// </summary>
    public static class UIWindowId
    {
        /// <summary>
        /// 主界面
        /// </summary>
        public const uint UI_MAIN_WINDOW = 1;

        /// <summary>
        /// 战斗界面
        /// </summary>
        public const uint UI_BATTLE_WINDOW = 2;

        /// <summary>
        /// 顶部界面
        /// </summary>
        public const uint UI_TOP_VIEW = 3;

        /// <summary>
        /// 地图
        /// </summary>
        public const uint UI_MAP_VIEW = 4;

        /// <summary>
        /// 关卡宝箱
        /// </summary>
        public const uint UI_LEVEL_BOX = 5;

        /// <summary>
        /// 引导
        /// </summary>
        public const uint UI_GUIDE = 6;
    }
    public enum UnitType
    {
        /// <summary>
        /// UnitBase is 0 and so is the default. Hero still holds 2, even though its note marks it
        /// as no longer used.
        /// </summary>
        UnitBase = 0, //默认
        Monster = 1, //怪
        Hero = 2, //英雄 弃用
        Bullet = 3, //子弹
    }
}
