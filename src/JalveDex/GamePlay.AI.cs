/*
 * Holds the AI managers of one GamePlay. Each public property builds its manager on first read
 * with ??= and caches it in the matching private field, so later reads return the same instance.
 */
namespace JalveDex
{
    /// <summary>
    /// The game's AI managers, each made on first use.
    /// </summary>
    public partial class GamePlay
    {
        AIManager _aiManager;
        BehaviorParamManager _behaviorParamManager;
        HatredListMgr _hatredListMgr;
        DangerAreaManager _dangerAreaManager;
        NavMeshObjstacleManager _navMeshObjstacleManager;

        /// <summary>
        /// Four of the five managers receive this GamePlay; BehaviorParamManager is built with no
        /// arguments.
        /// </summary>
        public AIManager m_aiManager => _aiManager ??= new AIManager(this);
        public BehaviorParamManager m_behaviorParamManager => _behaviorParamManager ??= new BehaviorParamManager();
        public HatredListMgr m_hatredListMgr => _hatredListMgr ??= new HatredListMgr(this);
        public DangerAreaManager m_dangerAreaManager => _dangerAreaManager ??= new DangerAreaManager(this);
        public NavMeshObjstacleManager m_navMeshObjstacleManager => _navMeshObjstacleManager ??= new NavMeshObjstacleManager(this);
    }
}
