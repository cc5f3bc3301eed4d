namespace JalveDex
{
    #region SystemCategory
    /// <summary>
    /// Members after NONE are numbered in order, so inserting one shifts every later value.
    /// </summary>
    public enum SystemCategory
    {
        NONE = 0,

        //Hall / Rogue / PVE1v1 / PvETD

        /// <summary>
        /// 核心系统.
        /// </summary>
        Core,
        
        /// <summary>
        /// Rogue赛季系统
        /// </summary>
        Rogue,

        /// <summary>
        /// GM系统
        /// </summary>
        GM,

        FB_Hall,

        FB_Battle,
        /// <summary>
        /// 每个场景的逻辑可能不同
        /// </summary>
        PVE_Hall,

        PVE_1v1_Battle,

        PVE_TD_Battle,
        /// <summary>
        /// 每个场景的逻辑可能不同
        /// </summary>
        PVE_Battle,

        /// <summary>
        /// 各船使用的逻辑负责生成的特别可能不一样的东西.
        /// </summary>
        TeamRogue,
        /// <summary>
        /// 日历任务系统
        /// </summary>
        CalendarTask,
        /// <summary>
        /// 协议消息系统
        /// </summary>
        Msg,

        /// <summary>
        /// 战斗逻辑系统.
        /// </summary>
        Battle,
        /// <summary>
        /// 出怪模式.
        /// </summary>
        SpawnMonsterMode,
        /// <summary>
        /// 波次怪物含非波次模式管理.
        /// </summary>
        Wave,
        /// <summary>
        /// 塔防塔列表.
        /// </summary>
        Tower,
        /// <summary>
        /// 靠泊格子模块.
        /// </summary>
        Slot,
        /// <summary>
        /// 全局扩展数值加成类逻辑.
        /// </summary>
        ExtraBooster,
        /// <summary>
        /// 吞噬血量系统.
        /// </summary>
        HpConsume,
        /// <summary>
        /// 护盾值系统.
        /// </summary>
        Shield,
        ///<summary>
        /// 护甲值系统.
        /// </summary>
        Armor,
        ///<summary>
        /// 暴击系统.
        /// </summary>
        Crit,
        ///<summary>
        /// 耐久度系统.
        /// </summary>
        Durability,
        /// <summary>
        /// 敌人.
        /// </summary>
        Enemy,
        /// <summary>
        /// 生成怪.
        /// </summary>
        MonsterGen,
        /// <summary>
        /// 按据点清怪
        /// </summary>
        Point_Clear,
        /// <summary>
        /// 按城市清怪
        /// </summary>
        City_Clear,
        /// <summary>
        /// 关卡组荣耀类事件
        /// </summary>
        Battle_Honor_Group,
        /// <summary>
        /// 关卡组屠杀终结类事件 挂载在组件关卡结束时候结算一次直接刷新界面
        /// </summary>
        Battle_Finish_Group,
        /// <summary>
        /// 面板信息发生变化时，需要联动的系统
        /// </summary>
        PanalInfoChange,
        /// <summary>
        /// 关卡内各种进度统计量 取SaveDataSystem为了不创建新系统。
        /// </summary>
        BattleBonus,
        /// <summary>
        /// 武器管理器
        /// </summary>
        WeaponManager,
        /// <summary>
        /// 关卡内出航的NPC列表
        /// </summary>
        Used_NPC_List,
        /// <summary>
        /// NPC交互管理器
        /// </summary>
        NPCInteractive,

        #region Effects
        /// <summary>
        /// 状态.
        /// </summary>
        State,
        /// <summary>
        /// 抖动.
        /// </summary>
        Vertigo,
        /// <summary>
        /// 加速效果.
        /// </summary>
        Accelerate,
        /// <summary>
        /// 减速.
        /// </summary>
        Deceleration,
        /// <summary>
        /// 饱和度.
        /// </summary>
        Saturation,
        /// <summary>
        /// 闪电链.
        /// </summary>
        Shock,
        /// <summary>
        /// 冰冻效果.
        /// </summary>
        Freeze,
        /// <summary>
        /// 治疗效果.
        /// </summary>
        Heal,
        /// <summary>
        /// 查克拉
        /// </summary>
        Chartridge,
        /// <summary>
        /// 护盾系统
        /// </summary>
        Bucker,
        /// <summary>
        /// 收割效果.
        /// </summary>
        Reap,
        /// <summary>
        /// 蚀洞效果.
        /// </summary>
        BlaceHole,
        /// <summary>
        /// 减幅公共逻辑.
        /// </summary>
        DiminishingReturn,
        /// <summary>
        /// 追踪效果.
        /// </summary>
        Follow,
        #endregion

        /// <summary>
        /// 奖励逻辑.
        /// </summary>
        Reward,
        /// <summary>
        /// 奖励进度.
        /// </summary>
        Progress,
        /// <summary>
        /// 缓慢轮盘.
        /// </summary>
        Kuanghuan,
        /// <summary>
        /// 理科生放大镜.
        /// </summary>
        Thinker,
        /// <summary>
        /// 惯性加速.
        /// </summary>
        Velocity,
        /// <summary>
        /// 浪足推手.
        /// </summary>
        ReplusHand,
        /// <summary>
        /// 白毛.
        /// </summary>
        WhiteHair,
        /// <summary>
        /// 动画播放控制.
        /// </summary>
        AniCtrl,

        /// <summary>
        /// Unlabelled systems keep their place in the order; moving them changes their numbers.
        /// </summary>
        NPC_Automaton,

        Dice,

        LeisureTime,

        SPK193,
        
        UM226,

        ItemDragger,

        ScrapRecycler,

        UAV_Vehicle,

        PartnerContainer,

        EquipContainer,
        /// <summary>
        /// Scene system.
        /// </summary>
        Scene,
        /// <summary>
        /// AI决策系统
        /// </summary>
        AI_Strategy,
        /// <summary>
        /// 怪物装备（总体）
        /// </summary>
        MonsterEq,
        /// <summary>
        /// 仇恨
        /// </summary>
        Hatred,
        /// <summary>
        /// 路径寻找系统（地图导航系统）
        /// </summary>
        NavMeshPath, 

    }
    #endregion
}
