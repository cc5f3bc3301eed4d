/*
 * Enumerates active-skill states from Lock to Wear, and four element types numbered from one.
 */
namespace GameHotfix.Game
{
    public enum ActiveSkillStatus
    {
        Lock,
        WaitUnLock,
        UnLock,
        Wear
    }
    
    public enum ActiveSkillType
    {
        Fire = 1,
        Soil = 2,
        Water = 3,
        Wood = 4,
    }
}
