/*
 * Declares BattleScene as an UpdateBase subclass with no members of its own.
 */
namespace GameHotfix.Game
{
    public class BattleScene : GameHotfix.Framework.UpdateBase
    {

    }
}
