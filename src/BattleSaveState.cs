/// <summary>
/// The state of a run's save (SaveData.saveState).
/// </summary>
public enum BattleSaveState
{
    /// <summary>Taken in the middle of the run, with the room cleared (ESaveLvlState.End).</summary>
    BattleSaveStateMiddle = (int)ESaveLvlState.End,
}
