/*
 * Empty Mirror networked behaviour with no members of its own.
 */
using Mirror;

public class CharacterNodeNetworkEntity : NetworkBehaviour
{
}
