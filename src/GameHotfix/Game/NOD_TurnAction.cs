/*
 * Action leaf that adds nothing to BTActionLeaf and keeps the base behavior.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
	public class NOD_TurnAction : BTActionLeaf
	{
	}
}
