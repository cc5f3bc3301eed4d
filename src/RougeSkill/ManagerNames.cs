// The run managers stand under two names in the callers (GamePlay's tables say ...Manager, the players'
// fields ...Mgr); both name the same class.
global using StoreManager = RougeSkill.StoreMgr;
global using MChestManager = JalveDex.MChestMgr;
global using MoneyManager = JalveDex.MoneyMgr;
global using CollectionManager = JalveDex.CollectionMgr;
