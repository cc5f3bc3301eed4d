namespace JalveDex
{
    /// <summary>
    /// The networked side of a character (the partner's PartnerNetworkEntity): a targetable
    /// entity tied to its character.
    /// </summary>
    public class CharacterNetworkEntity : TargetableNetworkEntity
    {
        public Character m_character => targetableObj as Character;
    }
}
