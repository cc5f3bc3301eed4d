// trial shim
public class AnimatorControllerParameterType { }
public class CharacterData { }
public class Dropdown { }
public class GuidePlotUIMargin { }
public class HUDObject { }
public class IUMGameNetWork { }
public class MsgPacketHandler { }
public class NavMeshBuildSettings { }
public class NavMeshBuildSource { }
public class ScheduledEventBase { }
public class ShowMonsterViewData { }
public class ShowPartnerViewData { }
public class SkinnedMeshRenderer { }
public class TcpClientSocket { }
public class UMCGPlayPathMovementConfig { }
public class ObjectPool<T> { }
namespace Battle.BattleEvents { internal class __Shim { } }
namespace Battle.Const { internal class __Shim { } }
namespace Battle.Context { internal class __Shim { } }
namespace Battle.Logger { internal class __Shim { } }
namespace Battle.Lua { internal class __Shim { } }
namespace Cross { internal class __Shim { } }
namespace ET { internal class __Shim { } }
namespace GHGame.Async { internal class __Shim { } }
namespace GHGame.EX { internal class __Shim { } }
namespace JalveDex.Data { internal class __Shim { } }
namespace JalveDex.GameLogic { internal class __Shim { } }
namespace Script { internal class __Shim { } }
namespace SimpleJSON { internal class __Shim { } }
namespace Sirenix.Utilities { internal class __Shim { } }
namespace UnityEngine.Networking { internal class __Shim { } }
namespace UnityEngine.Pool { internal class __Shim { } }
namespace UnityEngine.Profiling { internal class __Shim { } }
namespace UnityTimer { internal class __Shim { } }
namespace fui { internal class __Shim { } }
namespace GHGameKit { public class ResScnLoader { } }
namespace JalveDex { public class BaseWordEffectItem { } }
public class AnimatorControllerParameter { }
public class BoxCollider { }
public class CapsuleCollider { }
public class EntityLifeType { }
public class LOD { }
public class LODGroup { }
public class MaterialPropertyBlock { }
public class MonsterNetworkEntity { }
namespace JalveDex { public class EntityExtension { } }
namespace JalveDex { public class GameManager { } }
namespace JalveDex { public class MonsterMovePushPlayerCover { } }
namespace JalveDex { public class WordEffect_1001 { } }
namespace JalveDex { public class WordEffect_1002 { } }
namespace JalveDex { public class WordEffect_1003 { } }
namespace JalveDex { public class WordEffect_1004 { } }
namespace JalveDex { public class WordEffect_1005 { } }
namespace JalveDex { public class WordEffect_1006 { } }
namespace JalveDex { public class WordEffect_1007 { } }
namespace JalveDex { public class WordEffect_1008 { } }
namespace JalveDex { public class WordEffect_1009 { } }
namespace JalveDex { public class WordEffect_2001 { } }
namespace JalveDex { public class WordEffect_2002 { } }
namespace JalveDex { public class WordEffect_2003 { } }
namespace JalveDex { public class WordEffect_2004 { } }
namespace JalveDex { public class WordEffect_2005 { } }
namespace JalveDex { public class WordEffect_3001 { } }
namespace JalveDex { public class WordEffect_3002 { } }
namespace JalveDex { public class WordEffect_3003 { } }
namespace JalveDex { public class WordEffect_3004 { } }
namespace JalveDex { public class WordEffect_3005 { } }
namespace JalveDex { public class WordEffect_3006 { } }
namespace JalveDex { public class WordEffect_3101 { } }
namespace JalveDex { public class WordEffect_3102 { } }
namespace JalveDex { public class WordEffect_3103 { } }
namespace JalveDex { public class WordEffect_3104 { } }
namespace JalveDex { public class WordEffect_3105 { } }
namespace JalveDex { public class WordEffect_3201 { } }
namespace JalveDex { public class WordEffect_3202 { } }
namespace JalveDex { public class WordEffect_3203 { } }
namespace JalveDex { public class WordEffect_3301 { } }
namespace JalveDex { public class WordEffect_3302 { } }
namespace JalveDex { public class WordEffect_3303 { } }
namespace JalveDex { public class WordEffect_5001 { } }
namespace JalveDex { public class WordEffect_5002 { } }
namespace mystream { public class VarData { } }
