namespace GameData
{
    /// <summary>Attribute ids the launchers read by name (ten-thousandths).</summary>
    public static class AttrType
    {
        /// <summary>Attack range bonus a buff gives (EAttribute id 10: the damage radius bonus).</summary>
        public const int BUFF_ATTACK_RANGE = (int)EAttribute.DamageAddRadius;
    }
}
