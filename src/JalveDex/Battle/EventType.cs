namespace JalveDex
{
    /// <summary>
    /// Fight events units and rooms raise (FightEventHelper.GetEventName gives each its event name).
    /// </summary>
    public enum EventType
    {
        None = 0,
        ActorAttack = 1,
        ActorHurt = 2,
        ActorKill = 3,
        ActorFall = 4,
        ActorDeath = 5,
        ActorRevive = 6,
        FightObjCreate = 7,
        ROLL = 8,
        ROLL_READY = 9,
        ROLL_END = 10,
    }
}
