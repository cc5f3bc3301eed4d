namespace JalveDex
{
    /// <summary>
    /// The orchard war: the dungeon run without saves, whose first wave's first monster is replaced
    /// by the boss chosen for the war.
    /// </summary>
    public class OrchardWarMode : FAUnitMode
    {
        public int OrchardWarBossId { get; set; }

        public OrchardWarMode(GamePlay gamePlay) : base(gamePlay)
        {
        }

        public override GameMode GameMode => GameMode.OrchardWarMode;
    }
}
