namespace JalveDex
{
    public partial class FAUnitMode
    {
        /// <summary>
        /// Why a run ended; the battle room and the room manager pass it when a room is removed.
        /// </summary>
        public enum GFReason
        {
            None = 0,
            FIX_SUCCESS = 1,
            DUTY_FAILED = 2,
            FROCE_QUIT = 3,
            ROOM_QUIT = 4,
            ROOM_TIMEOUT = 5,
        }
    }
}
