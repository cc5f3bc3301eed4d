using JalveDex;

/// <summary>The networked side of a monster: a character entity tied to its monster.</summary>
public class MonsterNetworkEntity : CharacterNetworkEntity
{
    public Monster m_pMonster;
}
