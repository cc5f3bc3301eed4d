/*
 * Each battle rule is run against a GamePlay built on a BattleRoom that sits alone in a fresh
 * scene, with the JSON config loaded first. Hits go straight through BattleCtrl.OnDamage, and
 * buffs and states go through the BuffMgr and AbnormalStateMgr singletons. Timed effects move
 * forward with Frames, which advances the game clock and the player loop together. The PlayerLoop
 * collection keeps these tests from running in parallel with the other tests that share those
 * singletons and the loop.
 */
using Battle;
using Battle.ConfMgr;
using Battle.RpcService;
using JalveDex;
using TrueSync;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Damage, buffs, abnormal states and bombs in a room without players, with the rows of Data/Buff.json,
    /// AbnormalState.json and Bomb.json.
    /// </summary>
    [Collection("PlayerLoop")]
    public class BattleDamageTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets its own
        /// GamePlay and scene.
        /// </summary>
        readonly GamePlay m_gamePlay;

        /// <summary>
        /// The scene name carries a GUID in "N" form (32 hex digits), so each test gets a new scene
        /// while the config and the managers carry on across tests. The room is moved into the
        /// scene before GamePlay is built from it.
        /// </summary>
        public BattleDamageTests()
        {
            MonoSingleton<ConfigManager>.Instance.LoadJsonConfig();
            var room = new GameObject("room").AddComponent<BattleRoom>();
            room.scene = SceneManager.CreateScene("battle" + System.Guid.NewGuid().ToString("N"));
            SceneManager.MoveGameObjectToScene(room.gameObject, room.scene);
            room.roomData = new BattleRoomData { roomId = "battle" };
            m_gamePlay = new GamePlay(room);
        }

        /// <summary>
        /// The name is the force and the position, for example "Force1@(0.00, 0.00, 1.00)" for
        /// Vector3.forward. The HurtCheck is linked to the actor only after InitTargetable. For a
        /// Partner, a PartnerData that points back at the partner replaces the plain data, so the
        /// attributes are set on the data the partner uses. The defaults are 1000 HP, no armor and
        /// 100 attack, and the damage totals in these tests are worked out from them.
        /// </summary>
        T Actor<T>(ForceType force, Vector3 pos, long hp = 1000, long armor = 0, long attack = 100) where T : TargetableObj
        {
            var go = new GameObject(force + "@" + pos);
            SceneManager.MoveGameObjectToScene(go, m_gamePlay.scene);
            go.transform.position = pos;
            go.AddComponent<BoxCollider>();
            go.AddComponent<HurtCheck>();
            var actor = go.AddComponent<T>();
            var data = new TargetableObjectData(go.GetInstanceID());
            if (actor is Partner partner)
            {
                partner.m_pData = new PartnerData(1, null) { pPartner = partner };
                data = partner.m_pData;
            }
            data.Forcetype = force;
            data.m_pAttr[(int)EAttribute.MaxHp].m_realValue = hp;
            data.m_pAttr[(int)EAttribute.MaxArmor].m_realValue = armor;
            data.m_pAttr[(int)EAttribute.AttackPower].m_realValue = attack;
            data.m_pAttr.m_nHp = data.m_pAttr.m_nMaxHp = hp;
            data.m_pAttr.m_nArmor = data.m_pAttr.m_nMaxArmor = armor;
            actor.InitTargetable(data, m_gamePlay);
            go.GetComponent<HurtCheck>().targetableObj = actor;
            return actor;
        }

        Character Actor(ForceType force, Vector3 pos, long hp = 1000, long armor = 0) => Actor<Character>(force, pos, hp, armor);

        /// <summary>
        /// Each step adds 1/60 s to m_time by hand and then runs the loop once with the same step.
        /// 60 steps make one second, and the 70 steps used below make about 1.17 s.
        /// </summary>
        void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                m_gamePlay.m_time += 1f / 60f;
                PlayerLoop.Run(1, 1f / 60f);
            }
        }

        /// <summary>
        /// The third entry is the source's unique ID. Buffs added under different IDs are kept
        /// apart, and DeleteBuffByUniqueID removes a buff by this ID.
        /// </summary>
        static int[] From(int nUniqueID = 0) => new[] { BuffFromType.BUFF_FROM_SKILL, 1, nUniqueID };

        /// <summary>
        /// With 100 attack against 60 armor and 100 HP, the first hit takes all 60 armor and then
        /// 40 HP, which leaves 60. The second hit stops HP at 0, not below it, and a third hit on
        /// the dead target returns null.
        /// </summary>
        [Fact]
        public void HitTakesArmorFirstAndKillsAtZero()
        {
            var attacker = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            var target = Actor(ForceType.Force1, Vector3.forward, hp: 100, armor: 60).m_TargetableObjectData;

            var info = BattleCtrl.OnDamage(attacker, target, null, null, DamagePart.Body, Vector3.zero);

            Assert.Equal(60, info.nSubArmor);
            Assert.Equal(40, info.nSubHP);
            Assert.Equal(0, target.m_pAttr.m_nArmor);
            Assert.Equal(60, target.m_pAttr.m_nHp);

            BattleCtrl.OnDamage(attacker, target, null, null, DamagePart.Body, Vector3.zero);
            Assert.Equal(0, target.m_pAttr.m_nHp);
            Assert.True(BattleCtrl.checkIfDead(target));
            Assert.Null(BattleCtrl.OnDamage(attacker, target, null, null, DamagePart.Body, Vector3.zero));
        }

        /// <summary>
        /// Crit values are in ten-thousandths, so 10000 makes the crit certain. The later hit lands
        /// on the body while the target has 10000 resistance, so neither multiplier applies and the
        /// damage is the bare 100.
        /// </summary>
        [Fact]
        public void HeadshotAndCritMultiplyTheDamage()
        {
            var attacker = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            var target = Actor(ForceType.Force1, Vector3.forward).m_TargetableObjectData;
            attacker.m_pAttr[FightAttrIndex.BAT_IX_CRIT].m_realValue = 10000;
            attacker.m_pAttr[FightAttrIndex.BAT_IX_CRIT_HURT].m_realValue = 5000;

            var info = BattleCtrl.OnDamage(attacker, target, null, null, DamagePart.Head, Vector3.zero);

            // 100 attack x 1.5 head x (1.5 + 0.5) crit
            Assert.Equal(300, info.nSubHP);
            Assert.Equal(1, info.crit);
            Assert.Equal(DamageShowType.Crit, info.damageShowType);

            // the target's crit resistance takes the chance away
            target.m_pAttr[FightAttrIndex.BAT_IX_CRIT_NOT].m_realValue = 10000;
            info = BattleCtrl.OnDamage(attacker, target, null, null, DamagePart.Body, Vector3.zero);
            Assert.Equal(100, info.nSubHP);
            Assert.Equal(0, info.crit);
        }

        /// <summary>
        /// Buff 8 turns a 100 fire hit into Resist, and buff 6 turns an untyped hit into
        /// Invincible, with HP untouched both times. Once both buffs are gone, only the 12000
        /// reduction is left, and the test expects nSubHP to be 0, not negative.
        /// </summary>
        [Fact]
        public void ImmunitiesAndReductionStopTheHit()
        {
            var attacker = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            var target = Actor(ForceType.Force1, Vector3.forward).m_TargetableObjectData;
            var fire = new DamageCfgParam { m_nDamageType = DamageType.FIRE, m_nValue = 100 };

            BuffMgr.Inst.AddBuff(8, target, attacker, From()); // resists fire
            var info = BattleCtrl.OnDamage(attacker, target, fire, null, DamagePart.Body, Vector3.zero);
            Assert.Equal(DamageShowType.Resist, info.damageShowType);
            Assert.Equal(1000, target.m_pAttr.m_nHp);

            BuffMgr.Inst.AddBuff(6, target, attacker, From()); // invincible
            info = BattleCtrl.OnDamage(attacker, target, null, null, DamagePart.Body, Vector3.zero);
            Assert.Equal(DamageShowType.Invincible, info.damageShowType);
            Assert.Equal(1000, target.m_pAttr.m_nHp);

            BuffMgr.Inst.DelBuff(new[] { 6, 8 }, target);
            target.m_pAttr[FightAttrIndex.BAT_IX_HURTING].m_realValue = 12000; // more than all damage
            info = BattleCtrl.OnDamage(attacker, target, fire, null, DamagePart.Body, Vector3.zero);
            Assert.Equal(0, info.nSubHP);
            Assert.Equal(DamageShowType.Resist, info.damageShowType);
        }

        /// <summary>
        /// The partner carries its own revive buff and is hit by the other force. A 1000 hit on 100
        /// HP leaves 0, and 70 steps, past the 1 s delay, bring the partner back at 50 with its
        /// revive list empty. The second kill finds no revive left.
        /// </summary>
        [Fact]
        public void RevivePartnerComesBackOnceThenDies()
        {
            var attacker = Actor(ForceType.Force1, Vector3.zero).m_TargetableObjectData;
            var partner = Actor<Partner>(ForceType.Force0, Vector3.forward, hp: 100);
            var data = partner.m_TargetableObjectData;
            BuffMgr.Inst.AddBuff(5, data, data, From()); // one revive after 1 s at half HP
            var kill = new DamageCfgParam { m_nValue = 1000 };

            BattleCtrl.OnDamage(attacker, data, kill, null, DamagePart.Body, Vector3.zero);
            Assert.Equal(0, data.m_pAttr.m_nHp);
            Frames(70);
            Assert.Equal(50, data.m_pAttr.m_nHp);
            Assert.Empty(partner.m_szReviveBuffDatas);

            BattleCtrl.OnDamage(attacker, data, kill, null, DamagePart.Body, Vector3.zero);
            Frames(70);
            Assert.Equal(0, data.m_pAttr.m_nHp);
            Assert.Equal(FightState.Death, data.m_nFightState);
        }

        /// <summary>
        /// Seven adds from unique ID 0 stop at 5 stacks (+50), and the add from ID 7 is a separate
        /// buff (+10): 100 + 50 + 10 = 160. Removing ID 7 leaves 150. Then 310 steps, past the 5 s,
        /// clear the rest.
        /// </summary>
        [Fact]
        public void BuffStacksToItsMaxThenExpires()
        {
            var unit = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            for (int i = 0; i < 7; i++)
            {
                BuffMgr.Inst.AddBuff(9, unit, unit, From()); // +10 attack a stack, 5 stacks, 5 s
            }
            BuffMgr.Inst.AddBuff(9, unit, unit, From(7)); // another source is a buff of its own

            var buff = BuffMgr.Inst.GetBuffController(unit).GetBuff(new BuffIDKey(9, 0));
            Assert.Equal(5, buff.m_nAdd);
            Assert.Equal(160, unit.GetAttrValue((int)EAttribute.AttackPower));

            BuffMgr.Inst.DeleteBuffByUniqueID(unit, 7);
            Assert.Equal(150, unit.GetAttrValue((int)EAttribute.AttackPower));

            Frames(5 * 60 + 10);
            Assert.Empty(BuffMgr.Inst.GetBuffController(unit).BuffList);
            Assert.Equal(100, unit.GetAttrValue((int)EAttribute.AttackPower));
        }

        /// <summary>
        /// Rows 11 and 12 are written straight into the static DRCPNBuff.m_szDict. Row 12's key,
        /// 1000, equals row 11's amount. If an amount were read as a key, buff 9 would not last the
        /// expected 5 + 1 = 6 s, which the test checks to 3 decimals.
        /// </summary>
        [Fact]
        public void AddBuffTimeFindsItsKeyNotAnotherPairsAmount()
        {
            var unit = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            DRCPNBuff.m_szDict[11] = new DRCPNBuff { m_nBuffID = 11, m_nType = BuffType.AddBuffTime, m_szBuffParameters = new[] { 9, 1000 } };
            DRCPNBuff.m_szDict[12] = new DRCPNBuff { m_nBuffID = 12, m_nType = BuffType.AddBuffTime, m_szBuffParameters = new[] { 1000, 2000 } };
            BuffMgr.Inst.AddBuff(11, unit, unit, From()); // buff 9 lasts 1 s longer
            BuffMgr.Inst.AddBuff(12, unit, unit, From()); // its key is buff 11's amount

            var buff = BuffMgr.Inst.AddBuff(9, unit, unit, From());
            Assert.Equal(6f, buff.m_fEndTime - buff.m_fStartTime, 3);
        }

        /// <summary>
        /// The first 50 lands as soon as the buff is added (1000 to 950). 72 steps (1.2 s) bring
        /// two more ticks, down to 850. 120 more steps (3.2 s in all) pass the 2 s duration.
        /// </summary>
        [Fact]
        public void DamageBuffTicksOnItsInterval()
        {
            var attacker = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            var target = Actor(ForceType.Force1, Vector3.forward).m_TargetableObjectData;

            BuffMgr.Inst.AddBuff(3, target, attacker, From()); // 50 fire every 0.5 s for 2 s
            Assert.Equal(950, target.m_pAttr.m_nHp);
            Frames(72); // 1.2 s: ticks at 0.5 and 1.0
            Assert.Equal(850, target.m_pAttr.m_nHp);
            Frames(120);
            Assert.Empty(BuffMgr.Inst.GetBuffController(target).BuffList);
        }

        /// <summary>
        /// State 1 sets Bind and pauses skills. After 70 steps the state is gone and both effects
        /// are cleared. A lock on state 1 then makes AddState return false.
        /// </summary>
        [Fact]
        public void StunBindsTheTargetUntilItWearsOffOrIsLocked()
        {
            var from = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            var target = Actor(ForceType.Force1, Vector3.forward);
            var data = target.m_TargetableObjectData;

            Assert.True(AbnormalStateMgr.Inst.AddState(1, from, data));
            Assert.Equal(1, StateHelper.IsInState(data, StateType.Bind));
            Assert.True(target.IsSkillPause);

            Frames(70);
            Assert.Equal(0, StateHelper.IsInState(data, StateType.Bind));
            Assert.False(target.IsSkillPause);
            Assert.Null(data.m_pAbnormalStateCtrl.GetStateByID(1));

            AbnormalStateMgr.Inst.AddStateLock(new[] { 1 }, from, data);
            Assert.False(AbnormalStateMgr.Inst.AddState(1, from, data));
        }

        /// <summary>
        /// A lock followed by its unlock leaves no trace, so the state can be added. A lock placed
        /// while the state is active removes it and clears Bind.
        /// </summary>
        [Fact]
        public void LockAfterAFullUnlockRemovesTheState()
        {
            var from = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            var data = Actor(ForceType.Force1, Vector3.forward).m_TargetableObjectData;

            AbnormalStateMgr.Inst.AddStateLock(new[] { 1 }, from, data);
            AbnormalStateMgr.Inst.DelStateLock(new[] { 1 }, from, data);
            Assert.True(AbnormalStateMgr.Inst.AddState(1, from, data));

            AbnormalStateMgr.Inst.AddStateLock(new[] { 1 }, from, data);
            Assert.Null(data.m_pAbnormalStateCtrl.GetStateByID(1));
            Assert.Equal(0, StateHelper.IsInState(data, StateType.Bind));
        }

        /// <summary>
        /// The team buff is taken from the owner's side with the All type. It lifts both Force0
        /// actors from 100 to 200 attack and leaves the Force1 enemy at 100. Deleting it with the
        /// handle that AddTeamBuff returned undoes it for the mate.
        /// </summary>
        [Fact]
        public void TeamBuffReachesEveryMemberOfTheSide()
        {
            var owner = Actor(ForceType.Force0, Vector3.zero).m_TargetableObjectData;
            var mate = Actor(ForceType.Force0, new Vector3(0, 0, 3)).m_TargetableObjectData;
            var enemy = Actor(ForceType.Force1, new Vector3(3, 0, 0)).m_TargetableObjectData;
            var ctrl = m_gamePlay.GetTeamBuffCtrl(owner);

            var fae = ctrl.AddTeamBuff(new[] { (int)TeamBuffHelper.TeamType.All, 1 }, 1); // +100 attack
            Assert.Equal(200, owner.GetAttrValue((int)EAttribute.AttackPower));
            Assert.Equal(200, mate.GetAttrValue((int)EAttribute.AttackPower));
            Assert.Equal(100, enemy.GetAttrValue((int)EAttribute.AttackPower));

            ctrl.DelTeamBuff(fae);
            Assert.Equal(100, mate.GetAttrValue((int)EAttribute.AttackPower));
        }

        /// <summary>
        /// The blast is at the origin. The near enemy and the friend are 2 units from it and the
        /// far enemy is 9. The attached bomb, 2 units away with a SphereCollider, is about 2.83
        /// from the near enemy and 9.22 from the far one.
        /// </summary>
        [Fact]
        public void BombHitsEnemiesInItsRadiusAndSetsOffAttachedBombs()
        {
            var owner = Actor<TargetableObj>(ForceType.Force0, Vector3.zero);
            var near = Actor(ForceType.Force1, new Vector3(2, 0, 0));
            var far = Actor(ForceType.Force1, new Vector3(9, 0, 0));
            var friend = Actor(ForceType.Force0, new Vector3(0, 0, 2));
            var attached = new GameObject("attached bomb");
            SceneManager.MoveGameObjectToScene(attached, m_gamePlay.scene);
            attached.transform.position = new Vector3(0, 0, -2);
            attached.AddComponent<SphereCollider>();
            var bomb = attached.AddComponent<AttachBomb>();
            bomb.Init(2, owner, 60000, new BobmParam());

            m_gamePlay.m_bobmMgr.OnShow(2, owner, Vector3.zero, new BobmParam());
            Frames(2);

            // the near enemy takes the blast and the attached bomb's; nobody else is hit
            Assert.Equal(800, near.m_TargetableObjectData.m_pAttr.m_nHp);
            Assert.Equal(1000, far.m_TargetableObjectData.m_pAttr.m_nHp);
            Assert.Equal(1000, friend.m_TargetableObjectData.m_pAttr.m_nHp);
            Assert.True(bomb.m_IsDeath);
        }
    }
}
