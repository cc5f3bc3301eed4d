/*
 * Blocks the target partner's input through its network entity while the buff lasts and unblocks
 * it on delete.
 */
namespace JalveDex.Buff
{
	public class StopInputBuff : BuffInfo
	{
		public override void OnBuffDelete()
		{
			if (this.m_pTargetData.m_pTargetableObj is Partner partner)
			{
				partner.playerNetworkEntity.TargetStopInput(false);
			}
		}

		public override void OnBuffEffect()
		{
			if (this.m_pTargetData.m_pTargetableObj is Partner partner)
			{
				partner.playerNetworkEntity.TargetStopInput(true);
			}
		}
	}
}
