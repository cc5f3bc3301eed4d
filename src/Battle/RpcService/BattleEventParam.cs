/*
 * Plain field holder for a room's type, level, mode, finish count and monster identifiers.
 */
namespace Battle.RpcService
{
    class BattleEventParam
    {
        public int roomType;
        public int roomLevel;
        public int roomMode;
        public int roomFinishNum;
        public int monsterId;
        public int monsterType;
    }
}
