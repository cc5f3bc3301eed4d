/*
 * Names four window layers; UIEffectMgr adds its tip objects to Top.
 */
namespace GameHotfix.Framework
{
    public enum WindowLayer
    {
        Bottom = 0,
        Middle = 1,
        Top = 2,
        Guide = 3,
    }
}
