/*
 * Names the two teams, Player and Monster.
 */
namespace GameLogic.Game
{
    public enum TeamTypeIndex
    {
        /// <summary>
        /// Numbering starts at one, so a default zero matches no named team.
        /// </summary>
        Player = 1,
        Monster = 2,
    }
}
