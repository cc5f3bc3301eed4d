using System.Linq;
using Battle;
using BehaviorDesigner.Runtime;
using JalveDex;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Monster AI in a hand-built room (the full cycle in the real room is in DungeonRunTests): the target choice of
    /// CheckGetTarget; a ranged caster casts from its band; a boss changes phase at its HP threshold, not before its
    /// phase cooldown.
    /// </summary>
    [Collection("PlayerLoop")]
    public class MonsterAITests : System.IDisposable
    {
        readonly GamePlay m_gamePlay;
        readonly Scene m_scene;

        public MonsterAITests()
        {
            _ = Battle.RpcService.MonoSingleton<Battle.ConfMgr.ConfigManager>.Instance;
            m_scene = SceneManager.CreateScene("ai-test-" + System.Guid.NewGuid());
            var roomObj = new GameObject("room");
            SceneManager.MoveGameObjectToScene(roomObj, m_scene);
            roomObj.AddComponent<BattleRoomNetworkEntity>();
            BattleRoom room = roomObj.AddComponent<BattleRoom>();
            room.Initialize(m_scene, new BattleRoomData { roomId = "ai", players = new() });
            m_gamePlay = room.gamePlay;
            // A 40 x 40 floor at height 0.
            NavMesh.AddNavMeshData(new NavMeshData(new Bounds(new Vector3(0f, -0.5f, 0f), new Vector3(40f, 1f, 40f))));
        }

        public void Dispose()
        {
            NavMesh.RemoveAllNavMeshData();
            SceneManager.UnloadScene(m_scene);
        }

        /// <summary>
        /// Runs frames as the server does, on the game's own thread: without xunit's synchronization context the game's
        /// awaits (the boss's AI switch) resume in the player loop rather than on the thread pool.
        /// </summary>
        static void Frames(int count)
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            PlayerLoop.Run(count, 1f / 30f);
        }

        TargetableObj Hero(Vector3 pos, ForceType force = ForceType.Force1)
        {
            var go = new GameObject("hero");
            SceneManager.MoveGameObjectToScene(go, m_scene);
            go.layer = GameLayer.Hero;
            go.transform.position = pos;
            var hero = go.AddComponent<Character>();
            hero.InitTargetable(new TargetableObjectData(1) { Forcetype = force, m_pAttr = new AttrData(1) { m_nHp = 100, m_nMaxHp = 100 } }, m_gamePlay);
            return hero;
        }

        Monster Monster(int nMonsterId, Vector3 pos)
        {
            var data = new TrueSync.MonsterData(nMonsterId);
            data.LoadData(nMonsterId, 1, ForceType.Force0, null, pos, 0, 0, 0, null, 0);
            var go = new GameObject("monster");
            SceneManager.MoveGameObjectToScene(go, m_scene);
            go.layer = GameLayer.Monster;
            Monster monster = go.AddComponent<Monster>();
            monster.InitMonster(m_gamePlay, data);
            return monster;
        }

        [Fact]
        public void TargetChoicePrefersHigherThreatInsideAimRange()
        {
            Monster monster = Monster(10001, Vector3.zero);
            TargetableObj near = Hero(new Vector3(0f, 0f, 5f)), hated = Hero(new Vector3(3f, 0f, 3f)), far = Hero(new Vector3(0f, 0f, 30f));
            AIBehaviorTreeCon ai = monster.AITree;
            ai.AddTarTeamList(near, HatredType.Perception, monster, null);
            ai.AddTarTeamList(hated, HatredType.Hurt, monster, null);
            ai.AddTarTeamList(far, HatredType.Hurt, monster, null);
            ai.Aiinfo.m_pHatredList.OnUpdate(far, 100);

            // The task alone, as a one-task tree on the monster.
            BehaviorSource source = BehaviorSource.FromJson("target", "{\"task\": \"CheckGetTarget\"}");
            var task = (CheckGetTarget)source.RootTask;
            BehaviorTree bt = monster.gameObject.AddComponent<BehaviorTree>();
            bt.SetBehaviorSource(source);
            bt.EnableBehavior();
            bt.DisableBehavior(true);
            task.AiInfo = ai.Aiinfo;
            task.TargetList = ai.m_pTeam.GetTargetList();
            task.OnStart();
            // The most hated hero stands beyond the aim distance (15), so the most hated one inside it wins.
            Assert.Same(hated, task.OnNewGetTartget());

            // An emptied list gives no target (and reads no entry).
            ai.m_pTeam.OnClearData("test");
            Assert.Empty(task.OnGetTartget());
        }

        [Fact]
        public void ARangedCasterCastsFromItsBandWithoutClosingIn()
        {
            // AI 3: the ranged tree, attack band 2-8 m.
            Monster monster = Monster(10003, Vector3.zero);
            TargetableObj hero = Hero(new Vector3(0f, 0f, 6f));
            bool cast = false;
            for (int i = 0; i < 400 && !cast; i++)
            {
                Frames(1);
                cast = monster.m_pSkillCon.IsDoingSkill(1002);
            }
            Assert.True(cast);
            Assert.Equal(6f, Vector3.Distance(monster.transform.position, hero.transform.position), 0.5f);
        }

        [Fact]
        public void BossSwitchesPhaseAtHalfHp()
        {
            Monster boss = Monster(10002, Vector3.zero);
            MonsterAIPhaseCtrl phase = boss.m_MonsterData.m_phaseCtrl;
            Frames(5);
            Assert.Equal(0, phase.CurrentPhaseIndex);

            boss.m_MonsterData.m_pAttr.m_nHp = boss.m_MonsterData.m_pAttr.m_nMaxHp * 4 / 10;
            // Phases are 5 s apart (its MonsterAttrInfo row), counted from the first phase at spawn.
            Frames(60);
            Assert.Equal(0, phase.CurrentPhaseIndex);
            Frames(150);
            Assert.Equal(1, phase.CurrentPhaseIndex);
            Assert.Equal(phase.CurrentAIID, boss.AITree.Aiinfo.AIData.m_nKey);
        }

        [Fact]
        public void BossHitPastHalfBeforeItsFirstFrameStillSwitchesPhase()
        {
            Monster boss = Monster(10002, Vector3.zero);
            TargetableObjectData hero = Hero(new Vector3(0f, 0f, 2f)).m_TargetableObjectData;
            hero.m_pAttr[(int)EAttribute.AttackPower].m_realValue = 600;
            // The hit lands while the first phase's enter skill still waits for its first frame.
            TrueSync.BattleCtrl.OnDamage(hero, boss.m_MonsterData, null, null, DamagePart.Body, Vector3.zero);
            Assert.Equal(400, boss.m_MonsterData.m_pAttr.m_nHp);
            Frames(215);
            Assert.Equal(1, boss.m_MonsterData.m_phaseCtrl.CurrentPhaseIndex);
        }
    }
}
