/*
 * Shares an AIInfo through SharedGame, whose Value property reads and writes it.
 */
namespace BehaviorDesigner.Runtime {
[System.Serializable]
public class SharedAIInfoData : SharedGame<AIInfo>
{
	public static implicit operator SharedAIInfoData(AIInfo value) { return new SharedAIInfoData { mValue = value}; }
}
}
