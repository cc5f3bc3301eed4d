using Battle.Grpc;
using JalveDex;

namespace Battle.RpcService
{
    public partial class BattleMgrClient
    {
        /// <summary>
        /// Charges the player's energy for the run at its start (BattleMgrApi.SSBattleStartCostEnergy);
        /// the player's settlement counts it.
        /// </summary>
        public void SSSyncBattleSettleCostEnergy(GamePlay gamePlay, long uid, int cost)
        {
            var settlement = gamePlay?.GetGameOverPlayerInfo(uid);
            if (settlement != null) settlement.CostEnergy += cost;
            var req = new SSBattleStartCostEnergyReq { Uid = uid, RoomId = gamePlay?.m_room?.roomData?.roomId ?? "", CostEnergy = cost };
            _ = Send(nameof(SSSyncBattleSettleCostEnergy), c => c.SSBattleStartCostEnergyAsync(req, deadline: Deadline()));
        }
    }
}
