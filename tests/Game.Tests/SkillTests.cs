using System.Collections.Generic;
using System.Linq;
using Battle;
using Battle.ConfMgr;
using Battle.RpcService;
using JalveDex;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Skills in a room without players: characters are cast against each other through their
    /// skill controller (the path of the player's skill command and of the monster AI), with the
    /// skill rows 4001-4004 of Data/Skill.json.
    /// </summary>
    [Collection("PlayerLoop")]
    public class SkillTests
    {
        readonly GamePlay m_gamePlay;

        public SkillTests()
        {
            MonoSingleton<ConfigManager>.Instance.LoadJsonConfig();
            var room = new GameObject("room").AddComponent<BattleRoom>();
            room.scene = SceneManager.CreateScene("skill" + System.Guid.NewGuid().ToString("N"));
            SceneManager.MoveGameObjectToScene(room.gameObject, room.scene);
            room.roomData = new BattleRoomData { roomId = "skill" };
            m_gamePlay = new GamePlay(room);
        }

        Character Actor(ForceType force, Vector3 pos, long hp = 1000) => Actor<Character>(force, pos, hp);

        T Actor<T>(ForceType force, Vector3 pos, long hp = 1000) where T : Character
        {
            var go = new GameObject(force + "@" + pos);
            SceneManager.MoveGameObjectToScene(go, m_gamePlay.scene);
            go.transform.position = pos;
            go.AddComponent<BoxCollider>();
            go.AddComponent<HurtCheck>();
            // the parts a player's or monster's object has: its identity and skill network entity
            go.AddComponent<Mirror.NetworkIdentity>();
            go.AddComponent<SkillControllerNetworkEntity>();
            var actor = go.AddComponent<T>();
            var data = new TargetableObjectData(go.GetInstanceID()) { Forcetype = force };
            data.m_pAttr.m_nHp = data.m_pAttr.m_nMaxHp = hp;
            actor.InitTargetable(data, m_gamePlay);
            go.GetComponent<HurtCheck>().targetableObj = actor;
            return actor;
        }

        /// <summary>A monster of the Force1 side from its Monster row, with its AI, as the NPC creator builds it.</summary>
        Monster Monster(int nMonsterId, Vector3 pos)
        {
            var data = new TrueSync.MonsterData(nMonsterId);
            data.LoadData(nMonsterId, 1, ForceType.Force1, null, pos, 0, 0, 0, null, 0);
            // the hp its wave would give it
            data.m_pAttr.m_nHp = data.m_pAttr.m_nMaxHp = 1000;
            var go = new GameObject("monster");
            SceneManager.MoveGameObjectToScene(go, m_gamePlay.scene);
            go.AddComponent<BoxCollider>();
            go.AddComponent<HurtCheck>();
            go.AddComponent<Mirror.NetworkIdentity>();
            go.AddComponent<SkillControllerNetworkEntity>();
            var monster = go.AddComponent<Monster>();
            monster.InitMonster(m_gamePlay, data);
            go.GetComponent<HurtCheck>().targetableObj = monster;
            monster.AITree = go.AddComponent<AIBehaviorTreeCon>();
            monster.AITree.OnInit(monster, data.MonsterAICfgData, 1);
            return monster;
        }

        /// <summary>
        /// Frames on the game's own thread, as the server runs them: without xunit's synchronization
        /// context, the room timer's awaits resume in the player loop rather than on the thread pool.
        /// </summary>
        void Frames(int count)
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            for (int i = 0; i < count; i++)
            {
                m_gamePlay.m_time += 1f / 60f;
                PlayerLoop.Run(1, 1f / 60f);
            }
        }

        [Fact]
        public void TargetSelectionTakesTheNearestEnemyInRange()
        {
            var caster = Actor(ForceType.Force0, Vector3.zero);
            var far = Actor(ForceType.Force1, new Vector3(0, 0, 12));
            var near = Actor(ForceType.Force1, new Vector3(4, 0, 0));
            Actor(ForceType.Force1, new Vector3(0, 0, 30));
            var friend = Actor(ForceType.Force0, new Vector3(0, 0, 2));
            var behindFriend = Actor(ForceType.Force0, new Vector3(0, 0, -2));
            var mgr = m_gamePlay.m_skillTargetMgr;

            Assert.Equal(new[] { near }, mgr.GetTag(m_gamePlay.m_skillTagFrom.SetData(caster), 40));
            Assert.Equal(new[] { near, far }, mgr.GetTag(m_gamePlay.m_skillTagFrom.SetData(caster), 40, 5));
            // the 90 degree friendly sector in front: the caster itself but not the friend behind
            var sector = mgr.GetTag(m_gamePlay.m_skillTagFrom.SetData(caster), 42);
            Assert.Contains(friend, sector);
            Assert.DoesNotContain(behindFriend, sector);
            // a ring around another centre
            var ring = mgr.GetTag(m_gamePlay.m_skillTagFrom.SetData(caster), 41, new SkillTagCenter().SetData(new Vector3(0, 0, 11)));
            Assert.Equal(new[] { far }, ring);
        }

        [Fact]
        public void ProjectileSkillHitsTheTargetAndGoesOnCooldown()
        {
            var caster = Actor(ForceType.Force0, Vector3.zero);
            caster.m_pSkillCon.AddSkill(4001);
            var target = Actor(ForceType.Force1, new Vector3(0, 0, 6));

            Assert.True(caster.SkillDo(4001));
            Assert.False(caster.SkillDo(4001));
            Frames(30);

            Assert.True(target.m_TargetableObjectData.m_pAttr.m_nHp < 1000);
            Assert.False(caster.m_pSkillCon.IsRunningSkill());
        }

        [Fact]
        public void ProjectileWithNoTargetEndsAtItsRange()
        {
            var caster = Actor(ForceType.Force0, Vector3.zero);
            caster.m_pSkillCon.AddSkill(4001);

            Assert.True(caster.SkillDo(4001));
            Frames(60);

            // 20 m at 30 m/s: gone within a second
            Assert.DoesNotContain(m_gamePlay.scene.GetRootGameObjects(), go => go.GetComponent<Projectile_Action>() != null);
        }

        [Fact]
        public void ContinuousDamageFieldTicksUntilItEnds()
        {
            var caster = Actor(ForceType.Force0, Vector3.zero);
            caster.m_pSkillCon.AddSkill(4002);
            var target = Actor(ForceType.Force1, new Vector3(2, 0, 0));

            Assert.True(caster.SkillDo(4002));
            Frames(40);
            long afterFirst = target.m_TargetableObjectData.m_pAttr.m_nHp;
            Frames(60);
            long afterMore = target.m_TargetableObjectData.m_pAttr.m_nHp;
            Frames(120);
            long atEnd = target.m_TargetableObjectData.m_pAttr.m_nHp;
            Frames(60);

            Assert.True(afterFirst < 1000);
            Assert.True(afterMore < afterFirst);
            Assert.Equal(atEnd, target.m_TargetableObjectData.m_pAttr.m_nHp);
        }

        [Fact]
        public void HookPullsItsTargetBackToTheCaster()
        {
            var caster = Actor(ForceType.Force0, Vector3.zero);
            caster.m_pSkillCon.AddSkill(4003);
            // a monster, moved under the hook's move-control token of its AI
            var target = Monster(10001, new Vector3(0, 0, 8));

            Assert.True(caster.SkillDo(4003));
            Frames(120);

            Assert.True(target.transform.position.z < 4f);
            Assert.True(target.m_TargetableObjectData.m_pAttr.m_nHp < 1000);
        }

        [Fact]
        public void HookPullsATargetWithoutAnAITree()
        {
            var caster = Actor(ForceType.Force0, Vector3.zero);
            caster.m_pSkillCon.AddSkill(4003);
            // no AI tree, so no move-control token: the hook moves it directly
            var target = Actor(ForceType.Force1, new Vector3(0, 0, 8));

            Assert.True(caster.SkillDo(4003));
            Frames(120);

            Assert.True(target.transform.position.z < 4f);
        }
    }
}
