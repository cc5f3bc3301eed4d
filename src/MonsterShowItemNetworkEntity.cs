/*
 * Networked behaviour holding one server-synchronized MonsterShowItemData value.
 */
using Mirror;

public class MonsterShowItemNetworkEntity : NetworkBehaviour
{
    [SyncVar]
    public MonsterShowItemData data;
}
