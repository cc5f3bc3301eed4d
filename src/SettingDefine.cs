/// <summary>
/// Declares settings data: serializable name-value pairs for bool, float and int, and enums
/// indexing control, view, sound, aim-assist and GM settings. Many enums end in a length member,
/// which is one past the highest value. That equals the member count only where the values start at
/// 0 without gaps. A member added past the end needs length raised with it.
/// </summary>
[System.Serializable]
public struct BoolData
{
    public string name;
    public bool data;
}

[System.Serializable]
public struct FloatData
{
    public string name;
    public float data;
}

[System.Serializable]
public struct IntData
{
    public string name;
    public int data;
}

[System.Serializable]
public enum DataType
{
    none = 0,
    kaiguan = 1,
    shuzhi = 2,
}

[System.Serializable]
public enum CfgControlSetBoolType
{
    AimAssistState = 0,
    AutoShoot = 1,
    OpenGyro = 2,
    MoveUpFanGun = 3,
    SwapHand = 4,
    length = 5,
}

[System.Serializable]
public enum CfgControlSetNumType
{
    AimAssist = 0,
    FOVRate = 1,
    length = 2,
}

[System.Serializable]
public enum CfgViewSetBoolType
{
    RealTimeReflection = 0,
    AntiAliasing = 1,
    VerticalSync = 2,
    SceneQuality = 3,
    length = 4,
}

public enum CfgViewSetNumType
{
    TextureQuality_Main = 0,
    FPS = 1,
    Anisotropy = 2,
    FBL = 3,
    ShadowLvl = 4,
    ParticleQuality = 5,
    PostProcessing = 6,
    DamageTextCountLvl = 7,
    ParticleCountLvl = 8,
    DynamicLights = 9,
    RealTimeReflection = 10,
    length = 11,
}

/// <summary>
/// Runs 0 to 8 without gaps and has no length member.
/// </summary>
public enum GMStateType
{
    Ammo = 0,
    PartnerNoDamage = 1,
    EnemyNoDamage = 2,
    SkillNoCD = 3,
    EnemyMove = 4,
    EnemyAtt = 5,
    PartnerMoveMultiple = 6,
    EnemyDeath = 7,
    EnemyEffect = 8,
}

/// <summary>
/// Values are sparse (2, 5 to 8, 11, 12, 14, 15), so length = 16 is one past 15, not a count of the
/// nine members.
/// </summary>
public enum SettingBoolType
{
    XxhdState = 2,
    SoundMainState = 5,
    SoundSfxState = 6,
    SoundMusicState = 7,
    SoundSystemState = 8,
    DamageTextState = 11,
    AlienScreenAdaptation = 12,
    ShootRotate = 14,
    IsFirstChooseControlType = 15,
    length = 16,
}

public enum SettingDataCfg_ViewQuality_ItemLvValueType
{
    num = 0,
    numList = 1,
}

public enum SettingNumInfo
{
    /// <summary>
    /// Aim-assist speeds follow level × 3 + axis, with Low, Mid and High as 0 to 2 and X, Y and Z
    /// as 0 to 2, so AimAssistSpeedMidY = 1 × 3 + 1 = 4. The move-speed group follows the same
    /// pattern from 13, e.g. AimAssistMoveSpeedHighZ = 13 + 6 + 2 = 21.
    /// </summary>
    AimAssistSpeedLowX = 0,
    AimAssistSpeedLowY = 1,
    AimAssistSpeedLowZ = 2,
    AimAssistSpeedMidX = 3,
    AimAssistSpeedMidY = 4,
    AimAssistSpeedMidZ = 5,
    AimAssistSpeedHighX = 6,
    AimAssistSpeedHighY = 7,
    AimAssistSpeedHighZ = 8,
    nAimAssistLowType = 9,
    XxhdCd = 10,
    AutoShootExitShootTime = 11,
    nShootAimType = 12,
    AimAssistMoveSpeedLowX = 13,
    AimAssistMoveSpeedLowY = 14,
    AimAssistMoveSpeedLowZ = 15,
    AimAssistMoveSpeedMidX = 16,
    AimAssistMoveSpeedMidY = 17,
    AimAssistMoveSpeedMidZ = 18,
    AimAssistMoveSpeedHighX = 19,
    AimAssistMoveSpeedHighY = 20,
    AimAssistMoveSpeedHighZ = 21,
    /// <summary>
    /// Values 22 to 24 are unused. Rotation speeds follow 25 + level × 4 + mode, with Com, Free,
    /// Aim and Fire as 0 to 3, so RotSpeedMidAim = 25 + 4 + 2 = 31. The LS group repeats this from
    /// 64, so RotSpeedHighFireLS = 64 + 8 + 3 = 75.
    /// </summary>
    RotSpeedLowCom = 25,
    RotSpeedLowFree = 26,
    RotSpeedLowAim = 27,
    RotSpeedLowFire = 28,
    RotSpeedMidCom = 29,
    RotSpeedMidFree = 30,
    RotSpeedMidAim = 31,
    RotSpeedMidFire = 32,
    RotSpeedHighCom = 33,
    RotSpeedHighFree = 34,
    RotSpeedHighAim = 35,
    RotSpeedHighFire = 36,
    fRotAngle = 37,
    fLingMinDuRate_Dis = 38,
    fParamD_Dis = 39,
    fJiaSuDuRate_Dis = 40,
    fAddJiaSuDu_Dis = 41,
    fParamJ_Dis = 42,
    fParamK_Dis = 43,
    fLingMinDuRate_Spd = 44,
    fParamD_Spd = 45,
    fJiaSuDuRate_Spd = 46,
    fAddJiaSuDu_Spd = 47,
    fParamI_Spd = 48,
    fParamK_Spd = 49,
    AIUseSkill = 50,
    AIAvoid = 51,
    CoinRevive = 52,
    AutoRevive = 53,
    DropVelocityMin = 54,
    DropVelocityMax = 55,
    GyroCoefficient = 56,
    GyroHorSliderMax = 57,
    GyroHorSliderMin = 58,
    GyroVerSliderMax = 59,
    GyroVerSliderMin = 60,
    DamageTxtFountSizeLow = 61,
    DamageTxtFountSizeIn = 62,
    DamageTxtFountSizeHigh = 63,
    RotSpeedLowComLS = 64,
    RotSpeedLowFreeLS = 65,
    RotSpeedLowAimLS = 66,
    RotSpeedLowFireLS = 67,
    RotSpeedMidComLS = 68,
    RotSpeedMidFreeLS = 69,
    RotSpeedMidAimLS = 70,
    RotSpeedMidFireLS = 71,
    RotSpeedHighComLS = 72,
    RotSpeedHighFreeLS = 73,
    RotSpeedHighAimLS = 74,
    RotSpeedHighFireLS = 75,
    /// <summary>
    /// length = 76 is one past the highest value, 75.
    /// </summary>
    length = 76,
}

/// <summary>
/// Starts at 1 with no gaps, so its 31 members end at 31 and length = 32 is one more than the
/// count.
/// </summary>
public enum SettingNumType
{
    XxhdRate = 1,
    AutoShootExitTimeRate = 2,
    nControlType = 3,
    nShootType = 4,
    ViewQuality = 5,
    ViewQualityTemp = 6,
    RotType = 7,
    RotSpeedCom = 8,
    RotSpeedFree = 9,
    RotSpeedAim = 10,
    RotSpeedFire = 11,
    RotSpeedComShow = 12,
    RotSpeedFreeShow = 13,
    RotSpeedAimShow = 14,
    RotSpeedFireShow = 15,
    RotSpeedComShowLS = 16,
    RotSpeedFreeShowLS = 17,
    RotSpeedAimShowLS = 18,
    RotSpeedFireShowLS = 19,
    RotSpeedGyroX = 20,
    RotSpeedGyroY = 21,
    nRotInputType = 22,
    nPlayerSetRateNum = 23,
    SoundMainVolume = 24,
    SoundSfxVolume = 25,
    SoundMusicVolume = 26,
    SoundSystemVolume = 27,
    DamageTxtSize = 28,
    DamageTxtAlpha = 29,
    AlienScreenAdaptationRate = 30,
    AutoReleaseSkill = 31,
    length = 32,
}
