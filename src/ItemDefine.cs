/// <summary>
/// Declares item, collection, currency and reward-reason codes. The values are the contract, not
/// the names. MoneyFrom and ReasonItem share many names with equal numbers but diverge at several
/// codes, and ReasonItem puts codes such as 10001 among small ones. Nothing here executes; changing
/// a value changes what every stored or received code means.
/// </summary>
public enum CollectionState
{
    /// <summary>
    /// States are numbered in the order Lock, Uncollected, Collected, Rewarded, so a numeric
    /// comparison follows that order.
    /// </summary>
    Lock = 0,
    Uncollected = 1,
    Collected = 2,
    Rewarded = 3,
}

/// <summary>
/// None is 0, so a zero-initialized CollectionType carries no type.
/// </summary>
public enum CollectionType
{
    None = 0,
    Weapon = 1,
    Curio = 2,
    BloomingFlower = 3,
    Monster = 4,
}

/// <summary>
/// Begin and End are 0 and 1, and OPEN below is another name for End, so a switch cannot list both
/// End and OPEN as cases.
/// </summary>
public enum ESaveLvlState
{
    Begin = 0,
    End = 1,
    /// <summary>Saved with the room cleared (End): on load its area config is hidden.</summary>
    OPEN = End,
}

/// <summary>
/// Numbered 0 to 30 without gaps.
/// </summary>
public enum Enum_GameAcEvent_Type
{
    Animation = 0,
    Material = 1,
    Sound = 2,
    GuidePlot = 3,
    AddPartner = 4,
    DelPartner = 5,
    TiShi = 6,
    Entity = 7,
    NavObj = 8,
    CG = 9,
    EffectAnimator = 10,
    GameMode = 11,
    TaskEndClosePlot = 12,
    TeamBuff = 13,
    NPC = 14,
    TanFei = 15,
    UI = 16,
    YinDao = 17,
    GoPos = 18,
    HideObj = 19,
    LightMap = 20,
    PartnerCG = 21,
    MonsterXue = 22,
    BulletItem = 23,
    CiTiaoItem = 24,
    SkyBox = 25,
    ScencePerformance = 26,
    HideUI = 27,
    ShowUI = 28,
    AddSkill = 29,
    UnLockModel = 30,
}

public enum Enum_SensitiveWords
{
    CeHua = 0,
    ChengXu = 1,
    BanShu = 2,
    /// <summary>
    /// All is 3, a value of its own after the three categories and not a bit combination of them.
    /// </summary>
    All = 3,
}

/// <summary>
/// none, start and end are 0, 1 and 2, so a zero-initialized field reads as none.
/// </summary>
public enum ExtractState
{
    none = 0,
    start = 1,
    end = 2,
}

/// <summary>
/// Shares most names and values with ReasonItem, but some numbers differ in meaning. 26 is
/// RS_ITEM_EXP_PARTNERTP here and RS_ITEM_Drop_Draw_NeedShow there. 70 is RS_ITEM_EQUIP_UPQA here,
/// while ReasonItem gives that name 10001. 83 is RS_CONSUME_LUCKYTURNTABLE here. A cast between the
/// two keeps the number, not the meaning.
/// </summary>
public enum MoneyFrom
{
    RS_GM_CLONE = 1,
    RS_ITEM_FALL = 2,
    RS_ITEM_CHARGE = 3,
    RS_ITEM_USE = 4,
    RS_ITEM_DOWNEQUIP = 5,
    RS_ITEM_FB = 6,
    RS_ITEM_MAIL = 7,
    RS_ITEM_TRAIN = 8,
    RS_ITEM_USE_PARTNERTP = 9,
    RS_ITEM_ADD_PARTNERTP = 10,
    RS_ITEM_LvUP_PARTNERTP = 11,
    RS_ITEM_LvUP_PARTNERTP_REF = 12,
    RS_ITEM_SHOP = 13,
    RS_ITEM_ZHOUQIKA = 14,
    RS_ITEM_DROP_DRAW = 15,
    RS_ITEM_LABORATORY = 16,
    RS_ITEM_ZHANLING = 17,
    RS_ITEM_WEAPON_UNLOCK = 18,
    RS_ITEM_WEAPON_FAMILYUP = 19,
    RS_ITEM_MAINTASK = 20,
    RS_ITEM_TASK = 22,
    RS_ITEM_CREATE_GUILD = 23,
    RS_ITEM_PVE_FIRST = 24,
    RS_ITEM_PVE_STAR = 25,
    RS_ITEM_EXP_PARTNERTP = 26,
    RS_ITEM_EXP_PARTNERTP_FH = 27,
    RS_ITEM_PARTNERTP_GENE_UNLOCK = 28,
    RS_ITEM_EQUIP_LEVEL = 31,
    RS_ITEM_EXP_PARTNERSKILL = 32,
    RS_ITEM_EXP_PARTNERSKILL_FH = 33,
    RS_ITEM_SC_UPGRADE = 34,
    RS_ITEM_SC_PROMATION = 35,
    RS_ITEM_SURVIVALPASS = 38,
    RG_FTS_REWARD = 39,
    RG_EXSPACE_REWARD = 40,
    RG_ITEM_SCORE_REWARD = 41,
    RS_ACCOUNT_UPGRADE = 42,
    RS_TALENT_UNLOCK = 43,
    RS_MONEY_DRAW = 52,
    RS_CONSUME_PARTNER_LVLUP = 53,
    RS_CONSUME_PARTNER_JDUP = 54,
    RS_ACC_TALENT_UNLOCK = 56,
    RS_ITEM_FBDROP = 57,
    RS_ITEM_ENDLESS_FIRST = 58,
    RS_ITEM_ENDLESS_PASS = 59,
    RS_EXCHANGE = 60,
    RS_TASK_FROM_MAIN = 61,
    RS_TASK_FROM_ACHIEVEMENT = 62,
    RS_TASK_FROM_DAILY = 63,
    RS_TASK_FROM_WEEKLY = 64,
    RS_TASK_FROM_CYCLE = 65,
    RS_TASK_FROM_NEWCOMER = 66,
    RS_TASK_FROM_CUSTOMSPASS = 67,
    RS_TASK_FROM_MAINDAILY = 68,
    RS_TASK_FROM_MAINWEEKLY = 69,
    RS_ITEM_EQUIP_UPQA = 70,
    RS_ITEM_EQUIP_UPLEVEL = 71,
    RS_GUAJI = 72,
    RS_FASTGUAJI = 73,
    RS_ASSIGNGUAJI = 74,
    RS_ACT_SIGNIN = 78,
    RS_CONSUME_PARTNER_XING = 81,
    RS_ITEM_LUCKYTURNTABLE_DRAW = 82,
    RS_CONSUME_LUCKYTURNTABLE = 83,
    RS_ENERGY_CHANGE = 91,
    RS_MATRIXLOOP_BUY = 92,
    RS_EXSPACE_DROP = 100,
    RS_CONSUME_PARTNER_REVIVE = 130,
    RS_FIXTIME_GAME_COST = 140,
    RS_FIXTIME_QUESTIONNAIRE = 141,
    RS_MATRIXLOOP_PASS = 142,
    RS_ACT_CLEARANCE = 143,
    RS_NPCDUBO = 144,
    RS_REFRESHROUGESKILL = 145,
    RS_ROUGESHOP_BUG = 146,
    RS_ROUGESHOP_REF = 147,
    RS_ROUGESHOP_SUP = 148,
}

/// <summary>
/// Plain int constants rather than an enum, so they compare directly with int fields without casts.
/// Unlike MoneyFrom, 23 is absent.
/// </summary>
public static class ReasonItem
{
    /// <summary>
    /// 0 is the default reason and has no MoneyFrom counterpart.
    /// </summary>
    public const int RS_ITEM_DEFAULT = 0;
    public const int RS_GM_CLONE = 1;
    public const int RS_ITEM_FALL = 2;
    public const int RS_ITEM_CHARGE = 3;
    public const int RS_ITEM_USE = 4;
    public const int RS_ITEM_DOWNEQUIP = 5;
    public const int RS_ITEM_FB = 6;
    public const int RS_ITEM_MAIL = 7;
    public const int RS_ITEM_TRAIN = 8;
    public const int RS_ITEM_USE_PARTNERTP = 9;
    public const int RS_ITEM_ADD_PARTNERTP = 10;
    public const int RS_ITEM_LvUP_PARTNERTP = 11;
    public const int RS_ITEM_LvUP_PARTNERTP_REF = 12;
    public const int RS_ITEM_SHOP = 13;
    public const int RS_ITEM_ZHOUQIKA = 14;
    public const int RS_ITEM_DROP_DRAW = 15;
    public const int RS_ITEM_LABORATORY = 16;
    public const int RS_ITEM_ZHANLING = 17;
    public const int RS_ITEM_WEAPON_UNLOCK = 18;
    public const int RS_ITEM_WEAPON_FAMILYUP = 19;
    public const int RS_ITEM_MAINTASK = 20;
    public const int RS_ITEM_TASK = 22;
    public const int RS_ITEM_PVE_FIRST = 24;
    public const int RS_ITEM_PVE_STAR = 25;
    public const int RS_ITEM_Drop_Draw_NeedShow = 26;
    public const int RS_ITEM_EQUIP_LEVEL = 31;
    public const int RS_ITEM_EXP_PARTNERSKILL = 32;
    public const int RS_ITEM_EXP_PARTNERSKILL_FH = 33;
    public const int RS_ITEM_SC_UPGRADE = 34;
    public const int RS_ITEM_SC_PROMATION = 35;
    public const int RS_ITEM_SURVIVALPASS = 38;
    public const int RG_FTS_REWARD = 39;
    public const int RG_EXSPACE_REWARD = 40;
    public const int RS_ACCOUNT_UPGRADE = 42;
    public const int RS_ITEM_FBDROP = 57;
    public const int RS_ITEM_ENDLESS_FIRST = 58;
    public const int RS_ITEM_ENDLESS_PASS = 59;
    public const int RS_EXCHANGE = 60;
    public const int RS_TASK_FROM_MAIN = 61;
    public const int RS_TASK_FROM_ACHIEVEMENT = 62;
    public const int RS_TASK_FROM_DAILY = 63;
    public const int RS_TASK_FROM_WEEKLY = 64;
    public const int RS_TASK_FROM_CYCLE = 65;
    public const int RS_TASK_FROM_NEWCOMER = 66;
    public const int RS_TASK_FROM_CUSTOMSPASS = 67;
    public const int RS_TASK_FROM_MAINDAILY = 68;
    public const int RS_TASK_FROM_MAINWEEKLY = 69;
    public const int RS_LUCKYTURNTABLE__AWARD = 70;
    public const int RS_ITEM_LUCKYTURNTABLE_DRAW = 82;
    public const int RS_ITEM_LUCKYTURNTABLE_CAWARD = 83;
    public const int RS_ENERGY_CHANGE = 91;
    public const int RS_EXSPACE_DROP = 100;
    public const int RS_MATRIXLOOP_PASS = 142;
    /// <summary>
    /// Equipment quality codes 10001 and 10002 sit before 150 to 153, and RS_ITEM_COLLECT_UNLOCK is
    /// 10003, so the constants are not in numeric order.
    /// </summary>
    public const int RS_ITEM_EQUIP_UPQA = 10001;
    public const int RS_ITEM_EQUIP_DOWNLVQA = 10002;
    public const int RS_SINGLE_GACHA_EQUIP = 150;
    public const int RS_MUL_GACHA_EQUIP = 151;
    public const int RS_ITEM_EQUIP_DownLevel = 152;
    public const int RS_ITEM_EQUIP_DownQA = 153;
    public const int RS_ITEM_COLLECT_UNLOCK = 10003;
}

/// <summary>
/// Indexes run from 100 to 108 but are declared out of order, with SHOP_REMOVE_FILED (108) among
/// the shop entries. ROUGE_ADDDROP_WORDENTRY uses the separate value 10001.
/// </summary>
public static class RougeComEffIndex
{
    public const int SHOP_REF_COUNT = 100;
    public const int SHOP_ADD_FILED = 101;
    public const int SHOP_REMOVE_FILED = 108;
    public const int SHOP_BUY_FREECOUNT = 102;
    public const int ROUGE_DROP_EXTRACOUNT = 103;
    public const int ROUGE_REF_EXTRAFREECOUNT = 104;
    public const int ROUGE_SELECT_ALL = 105;
    public const int ROUGE_REF_COUNT = 106;
    public const int ROUGE_SELECT_ALL_MAX = 107;
    public const int ROUGE_ADDDROP_WORDENTRY = 10001;
}

/// <summary>
/// Indexes 101 to 108, with no gaps.
/// </summary>
public static class RougeCurrencyIndex
{
    public const int GAME_MONEY_ADD_PER = 101;
    public const int CAST_SHOPBUY_ADD_PER = 102;
    public const int CAST_SHOPREF_PER = 103;
    public const int CAST_ROUGEREF_PER = 104;
    public const int CAST_LAOHUJI_PER = 105;
    public const int ADD_CURRENCY = 106;
    public const int GAME_MONEY_SUB_PER = 107;
    public const int CAST_SHOPBUY_SUB_PER = 108;
}
