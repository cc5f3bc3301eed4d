using System.Collections.Generic;
using GHGameKit;

namespace JalveDex
{
    /// <summary>
    /// The run money of one player: the amounts live in the player's synced coin table
    /// (PartnerNetworkEntity.m_coins); this adds, pays and counts what was spent of each kind.
    /// </summary>
    public class MoneyMgr
    {
        readonly Partner m_pPartner;

        /// <summary>Money kind to the total spent in the run.</summary>
        public Dictionary<int, int> ConsumeCount { get; } = new Dictionary<int, int>();

        public MoneyMgr(Partner partner)
        {
            m_pPartner = partner;
        }

        Dictionary<int, int> Coins => m_pPartner.playerNetworkEntity.m_coins;

        public int GetGameMoney(int moneyType)
        {
            return Coins.TryGetValue(moneyType, out var num) ? num : 0;
        }

        public int Add_GameMoney(int moneyType, int num, string reason)
        {
            if (num <= 0)
                return GetGameMoney(moneyType);
            Coins[moneyType] = GetGameMoney(moneyType) + num;
            return Coins[moneyType];
        }

        /// <summary>Pays num of the kind; returns what was paid, or 0 when there is not enough.</summary>
        public int Sub_GameMoney(int moneyType, int num, string reason)
        {
            int have = GetGameMoney(moneyType);
            if (num <= 0 || have < num)
            {
                RougeMgr.OnDebug($"Sub_GameMoney refused: type={moneyType}, need={num}, have={have}, reason={reason}");
                return 0;
            }
            Coins[moneyType] = have - num;
            ConsumeCount[moneyType] = ConsumeCount.GetValueOrDefault(moneyType) + num;
            return num;
        }

        /// <summary>
        /// After a save restores the coins: a kind never spent gets a zero entry, so the saved consume list
        /// names every kind the player holds.
        /// </summary>
        public void SyncAllConsumeCount()
        {
            foreach (var type in Coins.Keys)
                ConsumeCount.TryAdd(type, 0);
        }
    }
}
