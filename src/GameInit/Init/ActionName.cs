namespace GameInit.Init
{
    /// <summary>
    /// A unit's animation actions; the clip (Spine animation or Animator trigger) is named after the action.
    /// </summary>
    public enum ActionName
    {
        Idle,
        Move,
        Run,
        Attack,
        Death,
        Relive,
    }

    public static class ActionNameExtensions
    {
        public static string ActionNameToClipName(this ActionName action)
        {
            return action.ToString();
        }
    }
}
