/*
 * Holds asset paths as constants. Most are templates whose {0} placeholder string.Format fills
 * with an asset name, and a few are bare folder prefixes that end in a slash. Earlier entries are
 * relative paths under DynamicTex or Textures/UI, and later ones start at the project's Assets
 * folder. EquitIcoStr turns an equipment type number into a full icon path built from EquipPath.
 */
using UnityEngine;
using UMath;

//资源目录
public static class RootPath
{
    //通用图片资源
    public const string UI_DynamicTex = "DynamicTex/";
    /// <summary>
    /// A folder prefix with no placeholder: appending a file name to it forms the path, while
    /// passing it to string.Format would return it unchanged.
    /// </summary>
    public const string UI_Texture = "Textures/UI/";
    //瓷条技能
    public const string CiTiaoIcon = "DynamicTex/SkillIcon/CiTiaoIcon/{0}.png";
    //伙伴小头像
    public const string PartnerSmallIconPath = "DynamicTex/Partner/SmallHead/{0}.png";
    //物资瓷条六派 背景
    public const string CiTiaoLiuPaiIconBg = "DynamicTex/SupplyTreasure/CiTiaoLiuPai/{0}.png";
    //物资瓷条 图标
    public const string CiTiaoLiuPaiIcon = "DynamicTex/SupplyTreasure/CiTiaoLiuPai/{0}.png";
    //物资瓷条 颜色
    public const string SupplyTreasureColorBg = "DynamicTex/SupplyTreasure/CiTiaoPinZhiBg/{0}";
    /// <summary>
    /// This template and SupplyTreasureColorBg lack the .png suffix that the neighbouring templates
    /// carry, so the argument supplies everything after the folder.
    /// </summary>
    public const string SupplyTreasureColorIcon = "DynamicTex/SupplyTreasure/CiTiaoPinZhiIcon/{0}";
    //瓷条装备品质框
    public const string ItemIconBg = "Textures/UI/Common/Item/SamplelIcon/{0}.png";

    // 游戏界面等级背景
    public const string MainGamePlayLvBg = "DynamicTex/MainGameplay/{0}.png";
    //技能图标
    public const string SkillIcon = "DynamicTex/SkillIcon/{0}.png";

    //物资道具图标
    public const string ItemPath = "DynamicTex/ItemIcon/{0}.png";
    //物资武器品质边框图片
    public const string ItemWeaponQulityPath = "DynamicTex/ItemQuality/WeaponDrop/{0}.png";

    //buff图标
    public const string BuffIcon = "DynamicTex/SkillIcon/Buff/{0}.png";
    /// <summary>
    /// Buff icons and abnormal-state icons share the SkillIcon folder tree, each in its own
    /// subfolder.
    /// </summary>
    public const string AbnormalStateIconPath = "DynamicTex/SkillIcon/AbnormalState/{0}.png";

    //小地图通用标志
    public const string MapIcon = "Textures/UI/Battle/MapIcon/{0}.png";

    //距离箭头
    public const string JuliIcoPath = "Textures/UI/Battle/MapIcon/{0}.png";

    //敌人先锋标志
    public const string EnemyMarkUI = "DynamicTex/EnemyTag/{0}.png";

    //通用资源图标
    public const string ResIconPath = "DynamicTex/Money/{0}.png";

    //游戏中瓷条特定图片
    public const string ItemGetByGameNormalQaPath = "Textures/UI/Battle/ItemGetByGame/{0}.png";

    //输入图标路径
    public const string FightInput = "DynamicTex/FightInput/{0}.png";

    //武器图标
    public const string WeaponIcon = "DynamicTex/Weapon/WeaponIcon/{0}.png";
    //物资武器品质边框图片
    public const string ItemWeaponQulityBgPath = "DynamicTex/SupplyTreasure/CiTiaoPinZhiBg/{0}.png";

    //NPC头顶图标
    public const string NpcHeadIcon = "Textures/UI/Battle/MapIcon/{0}.png";

    //NPC世界地图图标
    public const string NpcWorldIcon = "Textures/UI/Battle/MapIcon/{0}.png";

    //伤害文字立绘
    public const string DamageHintPath = "DynamicTex/DamageHint/{0}.png";

    /// <summary>
    /// Shares the ItemQuality folder with ItemWeaponQulityPath, using the ItemPanel subfolder
    /// instead of WeaponDrop.
    /// </summary>
    public const string ItemQAPath = "DynamicTex/ItemQuality/ItemPanel/{0}.png";

    public const string WarnAreaPath = "DynamicTex/WarnArea/{0}.png";

    public const string CommonItemPath = "DynamicTex/Common/Item/{0}.png";

    public const string CommonFrontPath = "DynamicTex/Common/front/{0}.png";

    public const string CommonPartnerPath = "DynamicTex/Common/Partner/{0}.png";

    /// <summary>
    /// Player head images and their frames sit in sibling folders, so the same argument resolves to
    /// a different file in each.
    /// </summary>
    public const string PlayerImagesPath = "DynamicTex/PlayerHead/Images/{0}.png";

    public const string PlayerImagesFramePath = "DynamicTex/PlayerHead/ImagesFrame/{0}.png";

    public const string EncounterEventPath = "DynamicTex/EncounterEvent/{0}.png";

    public const string TalentIconPath = "DynamicTex/Talent/{0}.png";//天赋图标

    public const string TaskIconPath = "DynamicTex/Task/{0}.png";//悬赏图标

    public const string ShopIconPath = "DynamicTex/Shop/{0}.png";//Shop通用图标

    /// <summary>
    /// From here on, paths start at the Assets folder. ItemIcon, for example, appears both here as
    /// Assets/Artwork/DynamicTex/ItemIcon/ and above as ItemPath's relative DynamicTex/ItemIcon/.
    /// </summary>
    public const string UI3_Icon = "Assets/Artwork/DynamicTex/";
    public const string PartnerNewListIcon = "Assets/Artwork/DynamicTex/Partner/Head/{0}.png";
    public const string UI2_GuidePath = "Assets/Artwork/DynamicTex/Guide/GuideHead/{0}.png";
    public const string GuidePlotLiHui = "Assets/Artwork/DynamicTex/Guide/LiHui/{0}.png";
    public const string GuidePlotSpeakHead = "Assets/Artwork/DynamicTex/Guide/SpeakHead/{0}.png";
    public const string PartnerMainIcon = "Assets/Artwork/DynamicTex/partnerMain/{0}.png";
    public const string SpecialAbilityIcon = "Assets/Artwork/DynamicTex/SpecialAbility/{0}.png";
    public const string UI2_MonsterheadIcon = "Assets/Artwork/DynamicTex/monsterhead/{0}.png";
    public const string UI2_SoldierIcon = "Assets/Artwork/DynamicTex/SoldierIcon/{0}.png";
    /// <summary>
    /// The placeholder sits directly under DynamicTex, so the argument can carry a subfolder:
    /// "Guild/x" gives Assets/Artwork/DynamicTex/Guild/x.png.
    /// </summary>
    public const string UI2_Avator = "Assets/Artwork/DynamicTex/{0}.png";
    public const string UI2_FunIcon = "Assets/Artwork/DynamicTex/FunIcon/{0}.png";
    public const string CallIcon = "Assets/Artwork/DynamicTex/CallBloodIcon/{0}.png";
    public const string UI3_ItemIcon = "Assets/Artwork/DynamicTex/ItemIcon/";
    /// <summary>
    /// Points into the Currency subfolder of the UI3_ItemIcon prefix.
    /// </summary>
    public const string CurrencyPath = "Assets/Artwork/DynamicTex/ItemIcon/Currency/{0}.png";
    public const string EquipPath = "Assets/Artwork/DynamicTex/Bag/{0}.png";
    public const string UI_LevelIconPath = "Assets/Artwork/DynamicTex/LevelIcon/{0}.png";
    public const string UI2_bg_menu = "Assets/Artwork/DynamicTex/bg_menu/{0}.png";
    public const string UI2_Shop = "Assets/Artwork/DynamicTex/shop/{0}.png";
    public const string UI2_CiTiaoBaseColorNew = "Assets/Artwork/DynamicTex/CiTiaoBg/CiTiao_RectPinZhi/{0}.png";
    public const string UI2_CiTiaoBaseColorShopNew = "Assets/Artwork/DynamicTex/CiTiaoBg/CiTiao_RectPinZhiShop/{0}.png";
    public const string GuildFlagPath = "Assets/Artwork/DynamicTex/GuildFlag/{0}.png";
    public const string UI2_ItemLuckyTurntableItemBgPath = "Assets/Artwork/DynamicTex/LuckyTurntable/{0}.png";
    public const string BG_SPRITE_PREV_PATH = "Assets/Artwork/DynamicTex/ItemRect/{0}.png";
    /// <summary>
    /// Like the two SupplyTreasure colour templates, this one has no .png suffix.
    /// </summary>
    public const string GuidePlot = "Assets/Artwork/DynamicTex/GameBg/{0}";
    public const string UI2_EquipQAUPPathNew = "Assets/Artwork/DynamicTex/EquipSpritesIcon/{0}.png";
    public const string UI2_MainTaskSpritesPath = "Assets/Artwork/DynamicTex/Task/{0}.png";
    public const string UI2_ActSpritesPath = "Assets/Artwork/DynamicTex/Act/{0}.png";
    public const string PerformanceGride = "Assets/Artwork/DynamicTex/Performance/{0}.png";
    public const string UISpritesPath = "Assets/JalveDex/Res/UI/UISprites/";
    /// <summary>
    /// PublicTexPath extends UISpritesPath with the PublicTex folder, and UISpritesPath2 below
    /// differs from UISpritesPath only by the UI2 segment.
    /// </summary>
    public const string PublicTexPath = "Assets/JalveDex/Res/UI/UISprites/PublicTex/";
    public const string MainUIRes = "Assets/JalveDex/Res/UI/UISprites/mainUI/{0}.png";
    public const string DefenceWarn = "Assets/JalveDex/Res/UI/UISprites/SupplyTreasure/WaringUI/{0}.png";
    public const string CommonNewPublicPath = "Assets/JalveDex/Res/UI/UISprites/New_Common/Public/{0}.png";
    public const string UISpritesPath2 = "Assets/JalveDex/Res/UI2/UISprites/";
    /// <summary>
    /// UI2_CommonPublicPath below is the Public subfolder of this prefix; neither has a
    /// placeholder.
    /// </summary>
    public const string UI2_CommonPath = "Assets/JalveDex/Res/UI2/UISprites/Common/";
    //地图物品图标路径
    public const string UI2_CommonPublicPath = "Assets/JalveDex/Res/UI2/UISprites/Common/Public/";
    public const string BaseInfo = "Assets/JalveDex/Res/UI2/UISprites/BaseInfo/{0}.png";
    public const string UI2_PublicIconPath = "Assets/JalveDex/Res/UI2/UISprites/Icon/Public/{0}.png";
    public const string UI2_BattleReport = "Assets/JalveDex/Res/UI2/UISprites/BattleReportUI/{0}.png";
    /// <summary>
    /// Team icons sit beside UI2_PublicIconPath's Public folder, both under the UI2 UISprites/Icon
    /// folder.
    /// </summary>
    public const string UI2_MonsterPath = "Assets/JalveDex/Res/UI2/UISprites/Icon/Team/{0}.png";

    /// <summary>
    /// Compares the raw number against the cast ItemMgr.EQU_TYPE values and formats EquipPath with
    /// a fixed icon name; for example, EQU_YIFU gives Assets/Artwork/DynamicTex/Bag/icon_yifu.png.
    /// </summary>
    public static string EquitIcoStr(int nType)
    {
        switch (nType)
        {
            case (int)ItemMgr.EQU_TYPE.EQU_TOUKUI:
                return string.Format(RootPath.EquipPath, "icon_toukui");
            case (int)ItemMgr.EQU_TYPE.EQU_YIFU:
                return string.Format(RootPath.EquipPath, "icon_yifu");
            case (int)ItemMgr.EQU_TYPE.EQU_FACHONG:
                // Icon names here are not derived from the enum names, so each new equipment type
                // needs its own case.
                return string.Format(RootPath.EquipPath, "icon_shoutai1");
            case (int)ItemMgr.EQU_TYPE.EQU_DAIZI:
                return string.Format(RootPath.EquipPath, "icon_kuzi");
            case (int)ItemMgr.EQU_TYPE.EQU_DANBU:
                return string.Format(RootPath.EquipPath, "icon_xiezi");
            case (int)ItemMgr.EQU_TYPE.EQU_PIGU:
                return string.Format(RootPath.EquipPath, "icon_pidai");
            // Any other number, such as an unknown type, yields an empty string rather than a path
            // or an exception.
            default:
                return string.Empty;
        }
    }

}
