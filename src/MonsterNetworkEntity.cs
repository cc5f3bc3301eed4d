using JalveDex;
using Mirror;

/// <summary>The networked side of a monster: a character entity tied to its monster.</summary>
public class MonsterNetworkEntity : CharacterNetworkEntity
{
    public Monster m_pMonster;

    /// <summary>
    /// A hit the monster took, shown by the clients that see it (as PartnerNetworkEntity.RpcOnDamage
    /// shows a player's).
    /// </summary>
    [ClientRpc]
    public void RpcOnDamage(uint attackNetID, DamageInfo_C damageInfo)
    {
    }
}
