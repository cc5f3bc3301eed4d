namespace DataLogic
{
    /// <summary>
    /// The player's data for the session; Clear drops it when the player leaves.
    /// </summary>
    public class UserData
    {
        public bool isInit;

        public void Init()
        {
            isInit = true;
        }

        public void Clear()
        {
            isInit = false;
        }
    }
}
