/*
 * Plays chapter 1 through the real UI by clicking named buttons and running frames on the shared
 * fixture. EnterBattle starts a battle and checks the energy cost; RunUntil loops until a
 * condition holds, taking the first rogue offer whenever one is shown so the battle doesn't stall
 * on the dialog; ReturnHome and BackHome leave through the pause or end dialogs and check that the
 * home view is back. Each test changes shared player state, so Dispose brings gold, items 209002
 * and 209003 and both map values back to fixed amounts.
 */
using System;
using GameHotfix.Game;
using HotfixGame;
using UnityEngine;
using Xunit;

namespace Hotfix.Tests
{
    /// <summary>
    /// Chapter 1 from Home's Battle button: two waves (three slimes and a chest slime, then the golem boss).
    /// </summary>
    [Collection("game")]
    public class BattleTests : IDisposable
    {
        private readonly HotfixGameFixture _game;

        public BattleTests(HotfixGameFixture game)
        {
            _game = game;
        }

        /// <summary>Puts the player's items and chapter back as the fixture booted them, for the other tests.</summary>
        public void Dispose()
        {
            // Moves each count to its target by cost or by add; for example gold at 2750 costs 250
            // to get back to 2500.
            foreach (var (id, count) in new[] { (ItemID.Gold, 2500), (209002, 30), (209003, 120) })
            {
                int now = ItemModel.GetItemNum(id);
                if (now > count) ItemModel.Instance.Cost(id, now - count, "Test", true);
                if (now < count) ItemModel.Instance.Add("Test", id, count - now, true);
            }
            // Both the top map and the current map go back to 1; the MapChange event is dispatched
            // after the save.
            LocalDataManager.PlayerData.topMap = LocalDataManager.PlayerData.curMap = 1;
            LocalDataManager.PlayerData.Save();
            MapModel.Instance.DispatchEvent("MapChange");
            _game.Frames(60);
        }

        /// <summary>
        /// A view that doesn't exist counts as not shown.
        /// </summary>
        private static bool Shown(string view) => HotfixGameFixture.View(view)?.gameObject.activeInHierarchy == true;

        private void EnterBattle()
        {
            int energy = ItemModel.GetItemNum(209002);
            Assert.True(_game.Click("btnBattle"));
            _game.Frames(30);
            Assert.True(Shown("BottomRoot/uiBattle"));
            // Energy (item 209002) must drop by exactly the value of constant 1027.
            Assert.Equal(energy - ConstantConfig.Get(1027).Value, ItemModel.GetItemNum(209002));
        }

        /// <summary>Runs the battle until done, taking the first offer of each rogue pick on the way.</summary>
        private void RunUntil(Func<bool> done, bool pick = true)
        {
            // Caps the run at 200 rounds of 10 frames (2000 frames), then asserts on the
            // condition, so a timeout fails the test.
            for (int i = 0; i < 200 && !done(); i++)
            {
                if (pick && Shown("TopRoot/uiRogueSelectDialog")) _game.Click("RogueSelectItem(Clone)/click");
                _game.Frames(10);
            }
            Assert.True(done());
        }

        private void BackHome(string closeButton)
        {
            Assert.True(_game.Click(closeButton));
            _game.Frames(60);
            Assert.True(Shown("BottomRoot/uiMain"));
            Assert.False(Shown("BottomRoot/uiBattle"));
        }

        private static Transform FirstMonster()
        {
            // The first child under NPCRoot whose name starts with monster_; null while none has
            // spawned.
            foreach (Transform unit in GameObject.Find("BattleRoot/NPCRoot").transform)
                if (unit.name.StartsWith("monster_")) return unit;
            return null;
        }

        /// <summary>
        /// Sums the levels of every rogue held, so one pick shows as +1.
        /// </summary>
        private static int RogueLevels()
        {
            int sum = 0;
            foreach (var rogues in RogueModel.Instance.GetRogues().Values)
                foreach (var rogue in rogues) sum += rogue.Level;
            return sum;
        }

        private void ReturnHome()
        {
            Assert.True(_game.Click("top/btnSetting"));
            _game.Frames(10);
            Assert.True(_game.Click("bg/btnReturn"));
            _game.Frames(10);
            BackHome("uiReturnDialog/btnReturn");
        }

        [Fact]
        public void PauseFreezesTheFieldAndContinueResumesIt()
        {
            EnterBattle();
            Transform slime = null;
            // The lambda assigns slime, so the monster found is kept after the wait.
            RunUntil(() => (slime = FirstMonster()) != null);
            Assert.True(_game.Click("top/btnSetting"));
            _game.Frames(5);
            // Sampled after the pause has had 5 frames to take effect; 30 more paused frames must
            // leave it unmoved.
            float y = slime.position.y;
            _game.Frames(30);
            Assert.False(BattleManager.Instance.IsFighting);
            Assert.Equal(y, slime.position.y);

            Assert.True(_game.Click("bg/btnContinue"));
            _game.Frames(30);
            Assert.True(BattleManager.Instance.IsFighting);
            // Monsters walk downward, so resuming must lower y.
            Assert.True(slime.position.y < y);
            ReturnHome();
        }

        [Fact]
        public void KnockBackStopsAtItsTargetEitherWay()
        {
            EnterBattle();
            Monster slime = null;
            RunUntil(() => (slime = BattleManager.Instance.FindNearestMonster(Vector3.zero, 100)) != null);
            _game.Frames(5);
            // Pushes left and then right; each time, after 10 frames the knock-back has ended and
            // x is within 0.7 of its start plus the push.
            foreach (float push in new[] { -1.5f, 1.5f })
            {
                float x = slime.Pos.x;
                slime.BehaviorData.SetHitBack(true, push, 0, 20);
                _game.Frames(10);
                Assert.False(slime.BehaviorData.IsHitBack);
                Assert.InRange(Mathf.Abs(slime.Pos.x - (x + push)), 0f, 0.7f);
            }
            ReturnHome();
        }

        [Fact]
        public void TheHpPickHealsAndClosesTheRoguePick()
        {
            EnterBattle();
            RunUntil(() => BattleManager.Instance.IsFighting && BattleManager.Instance.Hero != null);
            var hero = BattleModel.Instance.GetHeroData();
            // Halves the hero's HP so that a heal can be seen.
            hero.DecCurHp(hero.HpMax / 2);
            int hp = hero.CurHp;
            DialogManager.ShowRogueSelectDialog();
            _game.Frames(5);
            Assert.True(Shown("TopRoot/uiRogueSelectDialog"));

            // Adding the HP rogue alone must close the open pick dialog and resume the fight.
            RogueModel.Instance.AddRouge(new Rogue(RogueModel.HP_SKILL_ID));
            _game.Frames(10);

            Assert.False(Shown("TopRoot/uiRogueSelectDialog"));
            Assert.True(BattleManager.Instance.IsFighting);
            Assert.True(hero.CurHp > hp);
            ReturnHome();
        }

        [Fact]
        public void AReappliedBuffRunsItsFullTimeAgain()
        {
            EnterBattle();
            Monster slime = null;
            RunUntil(() => (slime = BattleManager.Instance.FindNearestMonster(Vector3.zero, 100)) != null);
            long hero = BattleModel.Instance.GetHeroData().UnitUid, target = slime.FighterData.UnitUid;
            // Buff 1001 is applied and applied again 60 frames later; damage in frames 45–75 after
            // the second application shows it is still running then.
            BattleModel.Instance.AddBuff(new System.Collections.Generic.List<int> { 1001 }, hero, target);
            _game.Frames(60);
            BattleModel.Instance.AddBuff(new System.Collections.Generic.List<int> { 1001 }, hero, target);
            _game.Frames(45);
            int hp = slime.FighterData.CurHp;
            _game.Frames(30);

            Assert.True(slime.FighterData.CurHp < hp);
            ReturnHome();
        }

        [Fact]
        public void TheExperienceBarShowsOnceTheBattleStarts()
        {
            EnterBattle();
            RunUntil(() => FirstMonster() != null);
            Assert.True(HotfixGameFixture.View("BottomRoot/uiBattle").Find("top/expLevel").gameObject.activeInHierarchy);
            ReturnHome();
        }

        [Fact]
        public void FirstWaveSpawnsWalksDownAndIsCleared()
        {
            EnterBattle();
            Transform slime = null;
            RunUntil(() => (slime = FirstMonster()) != null);
            float y = slime.position.y;
            // A null slime also ends the wait, since the monster may be killed before it has
            // walked one unit.
            RunUntil(() => slime == null || slime.position.y < y - 1);

            RunUntil(() => MonsterCreatorMgr.Instance.GetBattleLevel() == 1);
            Assert.Equal("2/2", HotfixGameFixture.Text("BottomRoot/uiBattle", "top/timeText"));
            // At least the four monsters of the first wave are killed.
            Assert.True(BattleModel.Instance.BattleKill >= 4);
            RunUntil(() => Shown("TopRoot/uiVictoryDialog"));
            BackHome("bg/btnClose");
        }

        [Fact]
        public void LevelUpOpensTheRoguePickWhoseChoiceLevelsTheSkill()
        {
            EnterBattle();
            int level = BattleModel.Instance.GetBattleLevel();
            // The pick dialog is left open, so the fight stays paused after the level-up.
            RunUntil(() => Shown("TopRoot/uiRogueSelectDialog"), pick: false);
            Assert.False(BattleManager.Instance.IsFighting);
            Assert.Equal(level + 1, BattleModel.Instance.GetBattleLevel());
            int levels = RogueLevels();

            Assert.True(_game.Click("RogueSelectItem(Clone)/click"));
            _game.Frames(10);

            Assert.False(Shown("TopRoot/uiRogueSelectDialog"));
            Assert.True(BattleManager.Instance.IsFighting);
            Assert.Equal(levels + 1, RogueLevels());
            RunUntil(() => Shown("TopRoot/uiVictoryDialog"));
            BackHome("bg/btnClose");
        }

        [Fact]
        public void LastWaveWinsAndVictoryGrantsTheRewards()
        {
            int gold = ItemModel.GetItemNum(ItemID.Gold);
            EnterBattle();
            RunUntil(() => Shown("TopRoot/uiVictoryDialog"));

            var reward = HotfixGameFixture.Text("TopRoot/uiVictoryDialog", "bg/Scroll/Viewport/scrollContent/rewards/uiItemIcon/num");
            // The reward text carries a leading x, as in x120, which is trimmed before parsing.
            Assert.Equal(gold + int.Parse(reward.TrimStart('x')), ItemModel.GetItemNum(ItemID.Gold));
            Assert.True(MapModel.Instance.GetTopMap() >= 2);
            _game.Frames(30);
            // Unchanged after 30 more frames, so the reward is granted once.
            Assert.Equal(gold + int.Parse(reward.TrimStart('x')), ItemModel.GetItemNum(ItemID.Gold));
            BackHome("bg/btnClose");
        }

        [Fact]
        public void HeroDeathOffersReviveAndOtherwiseFails()
        {
            int topMap = LocalDataManager.PlayerData.topMap;
            // Raises topMap to at least the value of constant 1032 for this test; it is put back
            // in finally even if an assertion fails.
            LocalDataManager.PlayerData.topMap = Math.Max(topMap, ConstantConfig.Get(1032).Value);
            try
            {
                EnterBattle();
                RunUntil(() => BattleManager.Instance.IsFighting && BattleManager.Instance.Hero != null);
                // The D key press is followed by the recover dialog and a paused fight.
                Input.PressKey(KeyCode.D);
                _game.Frames(10);
                Assert.True(Shown("TopRoot/uiRecoverDialog"));
                Assert.False(BattleManager.Instance.IsFighting);

                // With no choice made over 360 frames, the recover dialog gives way to the fail
                // dialog.
                _game.Frames(30 * 12);
                Assert.False(Shown("TopRoot/uiRecoverDialog"));
                Assert.True(Shown("TopRoot/uiFailDialog"));
                BackHome("bg/btnClose");
            }
            finally
            {
                LocalDataManager.PlayerData.topMap = topMap;
            }
        }
    }
}
