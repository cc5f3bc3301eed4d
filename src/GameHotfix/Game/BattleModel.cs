/*
 * Holds the state of one battle: the chapter's per-round scaling, the hero, monsters and bullets
 * keyed by unit id, battle experience and level, and the gold and items collected. Init must run
 * first, because it builds the dictionaries that every add, remove and lookup uses, and Dispose
 * clears them. Adding or removing a unit updates the dictionaries and then dispatches a named
 * BattleEvent. A monster's death feeds its drops into experience, gold, items and skill events,
 * and GetBattleRewards merges gold, items and the map's own rewards into one list sorted by
 * ConfigID.
 */
using System;
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using Random = UnityEngine.Random;

namespace GameHotfix.Game
{
    public class BattleModel : DataModelBase<BattleModel>
    {
        /// <summary>
        /// Battle-wide hero bonuses keyed by attribute key. AddHeroAttribute overwrites a key
        /// instead of summing it, and a missing key reads as 0.
        /// </summary>
        private Dictionary<int, float> _heroAttributeAddition; //key:AttributeKey
        /// <summary>
        /// This counter is static, so every BattleModel shares it and nothing shown resets it. Ids
        /// keep rising from battle to battle.
        /// </summary>
        private static long _uid = 0; //场景物体唯一id
        private ChapterDef _curChapterDef;
        private int _chapterId;
        /// <summary>
        /// 每个回合中每波小怪的最大血量提升(回合数/波数)｜[0|0]
        /// </summary>
        private List<int> _hpMaxAddRate;

        /// <summary>
        /// 每个回合中每波小怪的攻击力提升(回合数/波数)｜[0|0]
        /// </summary>
        private List<int> _attackAddRate;

        /// <summary>
        /// Built by InitChapterData from the chapter's MonsterRound and MonsterInterval. It stays
        /// null until Init runs for a chapter that has config.
        /// </summary>
        public List<RoundMonsterData> ChapterRoundMonsterData;
        
        #region 连击等级
        /// <summary>
        /// 战斗经验
        /// </summary>
        private int _battleExp;

        /// <summary>
        /// 战斗等级
        /// </summary>
        private int _battleLevel;

        /// <summary>
        /// 战斗消灭
        /// </summary>
        public int BattleKill { get; private set; }
        #endregion
        #region 关卡奖励
        /// <summary>
        /// Init creates this list empty. AddItems appends one entry per drop without merging, and
        /// GetBattleRewards merges the entries later.
        /// </summary>
        public List<ItemData> BattleItems { get; private set; }
        public int BattleGold { get; private set; }
        #endregion
        
        #region 场景统一内容
        /// <summary>
        /// 生成场景对象唯一标识id
        /// </summary>
        /// <returns></returns>
        public static long GenerateUnitID()
        {
            // The counter is incremented before it is returned, so the first id issued is 1.
            _uid++;
            return _uid;
        }

        /// <summary>
        /// Bullets are kept only here and not in _dictAllFighterData, so AddBuff can never target a
        /// bullet uid.
        /// </summary>
        private Dictionary<long, BulletData> _allBullet; //所有子弹

        /// <summary>
        /// 玩家英雄信息
        /// </summary>
        private HeroData _heroData;

        /// <summary>
        /// 所有的Monster
        /// </summary>
        private Dictionary<long, MonsterData> _allMonsterData;

        /// <summary>
        /// 所有的FighterData
        /// </summary>
        private Dictionary<long, FighterDataBase> _dictAllFighterData;

        #endregion

        /// <summary>
        /// The order matters. Chapter config is read first, then InitSceneUnit creates the unit
        /// dictionaries before AddHero registers the hero in them, and battle level and rewards are
        /// reset last. Calling Init again replaces every dictionary and the attribute map, but the
        /// static id counter keeps counting.
        /// </summary>
        public void Init(int chapterId)
        {
            _heroAttributeAddition = new Dictionary<int, float>();
            InitChapterData(chapterId);
            InitSceneUnit();
            InitBattleLevel();
            InitBattleRewards();
        }

        /// <summary>
        /// This sets the value rather than adding to it: calling it with 10 and then with 5 for the
        /// same key leaves 5.
        /// </summary>
        public void AddHeroAttribute(int attributeKey, float value)
        {
            if (_heroAttributeAddition.ContainsKey(attributeKey))
            {
                _heroAttributeAddition[attributeKey] = value;
            }
            else
            {
                _heroAttributeAddition.Add(attributeKey, value);
            }
        }

        /// <summary>
        /// Once a key is removed, GetHeroAttribute returns 0 for it. HeroData.CalcAttackDamage
        /// calls this for AttackPer, so that bonus counts for one damage calculation only.
        /// </summary>
        public void ClearHeroAttribute(int attributeKey)
        {
            if (_heroAttributeAddition.ContainsKey(attributeKey))
            {
                _heroAttributeAddition.Remove(attributeKey);
            }
        }

        public float GetHeroAttribute(int attributeType)
        {
            return _heroAttributeAddition.ContainsKey(attributeType) ? _heroAttributeAddition[attributeType] : 0;
        }

        /// <summary>
        /// Drops the attribute map and returns each monster to the MonsterData pool. Methods that
        /// read _heroAttributeAddition need a new Init after this, because the map is null.
        /// </summary>
        public void Dispose()
        {
            _heroAttributeAddition?.Clear();
            _heroAttributeAddition = null;
            DisposeAllSceneUnit();
        }

        /// <summary>
        /// 添加buff列表
        /// </summary>
        /// <param name="buffs"></param>
        /// <param name="sourceId"></param>
        /// <param name="targetId"></param>
        public void AddBuff(List<int> buffs, long sourceId, long targetId)
        {
            // A null list does nothing, and zero entries are skipped, so zeros in a config list
            // add no buff.
            if (buffs == null) return;
            for (var i = 0; i < buffs.Count; i++)
            {
                if (buffs[i] == 0) continue;
                AddBuff(buffs[i], sourceId, targetId);
            }
        }

        /// <summary>
        /// Looks up the buff config, rolls its trigger chance, picks the fighter by EffectUnitType,
        /// attaches the buff and announces it with sceneUnitAddBuff.
        /// </summary>
        private void AddBuff(int buffId, long sourceId, long targetId)
        {
            var def = BuffConfig.Get(buffId);
            if (def == null)
            {
                Logger.LogMagenta($"{nameof(BattleModel)}.{nameof(AddBuff)}() => 添加buff失败，buff找不到配置, id:{buffId}");
                return;
            }

            // With int arguments, Random.Range returns 0 to 99, and the buff is skipped when the
            // roll exceeds TriggerRate. With TriggerRate 30, rolls 0 to 30 pass, which is 31 of
            // 100, and a TriggerRate of 99 or more always passes.
            if (Random.Range(0, 100) > def.TriggerRate) return;

            FighterDataBase fighter = null;
            // EffectUnitType 0 puts the buff on the source and 1 puts it on the target. Any other
            // value leaves fighter null, and the method returns. An unregistered uid, such as a
            // bullet or a cloned hero, also gives null.
            switch (def.EffectUnitType)
            {
                case 0:
                    fighter = GetFighterUnitDataByUid(sourceId);
                    break;
                case 1:
                    fighter = GetFighterUnitDataByUid(targetId);
                    break;
            }

            if (fighter == null) return;
            // Fighters flagged by SetImmunityDeBuff reject type 2 buffs.
            if (def.Type == 2 && fighter.IsImmunityDeBuff) return; //减益buff
            // If the fighter already holds this buff id, the existing BuffData comes back. Its
            // uids are then overwritten and the event is sent again.
            var buffData = fighter.AddBuff(def);
            // The owner is recorded as targetId even when EffectUnitType 0 placed the buff on the
            // source.
            buffData.BuffOwnerUID = targetId;
            buffData.BuffCreateUID = sourceId;
            this.DispatchEvent(new BattleEvent("sceneUnitAddBuff", fighter) {Buff = buffData});
        }

        /// <summary>
        /// Needs an Init that found chapter config, because _curChapterDef is read directly.
        /// </summary>
        public string ChapterMapName => _curChapterDef.Icon; //章节图标，读取章节表

        /// <summary>
        /// A round past the end of the list reuses the last entry. For a list parsed as 0, 10, 20,
        /// round 1 gives 10 and round 5 gives 20.
        /// </summary>
        public int GetHpMaxAddRate(int roundIndex)
        {
            return roundIndex >= _hpMaxAddRate.Count ? _hpMaxAddRate[_hpMaxAddRate.Count - 1] : _hpMaxAddRate[roundIndex];
        }

        /// <summary>
        /// Uses the same clamping as GetHpMaxAddRate, applied to the attack list.
        /// </summary>
        public int GetAttackAddRate(int roundIndex)
        {
            return roundIndex >= _attackAddRate.Count ? _attackAddRate[_attackAddRate.Count - 1] : _attackAddRate[roundIndex];
        }

        /// <summary>
        /// When the config is missing, this logs and returns false before touching the rate lists
        /// or the round data, which keep their earlier values.
        /// </summary>
        private bool InitChapterData(int chapterId)
        {
            _chapterId = chapterId;
            _curChapterDef = ChapterConfig.Get(_chapterId);
            if (_curChapterDef == null)
            {
                Logger.LogError($"{nameof(BattleModel)}.{nameof(InitChapterData)}() => 章节id:{chapterId}找不到配置数据");
                return false;
            }

            // Both rate strings are split on '|' into one int per round, and GetHpMaxAddRate and
            // GetAttackAddRate read the results.
            _hpMaxAddRate = _curChapterDef.HpMaxAddRate.ToListInt('|');
            _attackAddRate = _curChapterDef.AttackAddRate.ToListInt('|');
            ChapterRoundMonsterData = RoundMonsterData.CreateRoundData(_curChapterDef.MonsterRound, _curChapterDef.MonsterInterval);
            return true;
        }

        #region 内部逻辑
        /// <summary>
        /// 初始化战斗场景，战斗数据
        /// </summary>
        private void InitSceneUnit()
        {
            // The kill count and every unit map restart empty, and then the hero is added as the
            // first fighter.
            BattleKill = 0;
            _allMonsterData = new Dictionary<long, MonsterData>();
            _allBullet = new Dictionary<long, BulletData>();
            _dictAllFighterData = new Dictionary<long, FighterDataBase>();
            AddHero();
        }

        /// <summary>
        /// 获取玩家对象数据
        /// </summary>
        /// <returns></returns>
        public HeroData GetHeroData()
        {
            return _heroData;
        }

        /// <summary>
        /// Returns null for an unknown uid. Only heroes and monsters are registered here.
        /// </summary>
        private FighterDataBase GetFighterUnitDataByUid(long uid)
        {
            return _dictAllFighterData.ContainsKey(uid) ? _dictAllFighterData[uid] : null;
        }

        /// <summary>
        /// Keeps the first entry for a uid and ignores later ones. AddMonster's own dictionary
        /// throws on a duplicate instead.
        /// </summary>
        private void AddFighterUnitData(FighterDataBase fighterDataBase)
        {
            if (_dictAllFighterData.ContainsKey(fighterDataBase.UnitUid))
            {
                return;
            }

            _dictAllFighterData.Add(fighterDataBase.UnitUid, fighterDataBase);
        }
        #endregion

        #region 战士对象
        /// <summary>
        /// 添加英雄数据
        /// </summary>
        private void AddHero()
        {
            // The hero takes the next unit id and is registered before addHeroUnit is dispatched,
            // so GetHeroData already returns it when that event fires.
            _heroData = new HeroData(GenerateUnitID());
            AddFighterUnitData(_heroData);
            this.DispatchEvent(new BattleEvent("addHeroUnit", _heroData));
        }

        public HeroData CloneHeroData()
        {
            // The copy gets its own unit id and muted audio. It is not registered in
            // _dictAllFighterData and no event is sent, so AddBuff cannot reach it by uid.
            return new HeroData(GenerateUnitID()) {IsMuteAudio = true};
        }

        #endregion

        #region 怪兽对象
        /// <summary>
        /// 怪物死亡
        /// </summary>
        /// <param name="uid"></param>
        public void MonsterDead(long uid)
        {
            // Rewards are collected only for a monster that is still in the map, and before
            // RemoveMonster returns its data to the pool, so the drop values come from live data.
            // An unknown uid does nothing.
            if (_allMonsterData.ContainsKey(uid))
            {
                CollectMonsterRewards(_allMonsterData[uid]);
            }

            RemoveMonster(uid);
        }

        /// <summary>
        /// 怪物被击杀，收集奖励
        /// </summary>
        /// <param name="data"></param>
        private void CollectMonsterRewards(MonsterData data)
        {
            // Each kill adds one to BattleKill, then experience (which may raise the level once),
            // then gold, items and skill drop events, in that order.
            BattleKill++;
            AddExp(data.DropExp);
            AddGold(data.DropGold);
            AddItems(data.DropItems);
            AddSkills(data.DropSkills, data.UnitUid);
        }

        /// <summary>
        /// 删除怪物
        /// </summary>
        /// <param name="uid"></param>
        private void RemoveMonster(long uid)
        {
            if (!_allMonsterData.ContainsKey(uid)) return;
            // The event fires before the data is pooled and removed, so listeners still find the
            // monster in both dictionaries.
            this.DispatchEvent(new BattleEvent("removeMonsterUnit", uid));
            MonsterData.Collect(_allMonsterData[uid]);
            _allMonsterData.Remove(uid);
            _dictAllFighterData.Remove(uid);
        }

        /// <summary>
        /// 添加怪物对象
        /// </summary>
        /// <param name="cfgId"></param>
        /// <param name="pos"></param>
        /// <param name="roundIndex"></param>
        public void AddMonster(int cfgId, Vector3 pos, int roundIndex)
        {
            // The monster is built from config with a fresh unit id, and roundIndex is passed on
            // to MonsterData.GetMonsterData.
            var data = MonsterData.GetMonsterData(GenerateUnitID(), cfgId, pos, roundIndex);
            AddMonster(data);
        }

        /// <summary>
        /// 添加怪物对象
        /// </summary>
        /// <param name="data"></param>
        public void AddMonster(MonsterData data)
        {
            // Dictionary.Add throws ArgumentException for a uid that is already present, so each
            // MonsterData must carry a new id.
            _allMonsterData.Add(data.UnitUid, data);
            AddFighterUnitData(data);
            this.DispatchEvent(new BattleEvent("addMonsterUnit", data));
        }
        #endregion

        #region 子弹对象
        /// <summary>
        /// 添加子弹对象
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="attackId"></param>
        /// <param name="pos"></param>
        /// <param name="targetId"></param>
        public void AddBullet(int skillId, long attackId, Vector3 pos, long targetId)
        {
            // Targets a unit by uid, and TargetPos stays at its default.
            var bulletData = new BulletData(skillId, GenerateUnitID());
            bulletData.SetData(attackId, pos, targetId);
            AddBullet(bulletData);
        }

        //针对指定位置
        public void AddBullet(int skillId, long attackId, Vector3 pos, Vector3 targetPos)
        {
            // Targets a position, and TargetUID stays 0.
            var data = new BulletData(skillId, GenerateUnitID());
            data.SetData(attackId, pos, targetPos);
            AddBullet(data);
        }

        /// <summary>
        /// 添加也发身子弹
        /// </summary>
        /// <param name="bulletData"></param>
        private void AddBullet(BulletData bulletData)
        {
            // Dictionary.Add throws on a repeated uid. Both public overloads pass a fresh
            // GenerateUnitID.
            _allBullet.Add(bulletData.UnitUid, bulletData);
            this.DispatchEvent(new BattleEvent("addBulletUnit", bulletData));
        }
        
        /// <summary>
        /// 删除子弹对象
        /// </summary>
        /// <param name="bulletId"></param>
        public void RemoveBullet(long bulletId)
        {
            // An unknown id is logged as an error and no removeBulletUnit event is sent, so
            // removing the same bullet a second time only logs.
            if (!_allBullet.ContainsKey(bulletId))
            {
                Logger.LogError($"{nameof(BattleModel)}.{nameof(RemoveBullet)}() => 移出bullet失败，uid:{bulletId}");
                return;
            }

            _allBullet.Remove(bulletId);
            this.DispatchEvent(new BattleEvent("removeBulletUnit", bulletId));
        }
        #endregion

        #region legacy
        /// <summary>
        /// 清理场景对象
        /// </summary>
        private void DisposeAllSceneUnit()
        {
            // Each remaining monster goes back to the MonsterData pool before the map is cleared.
            // The map object itself is kept.
            if (_allMonsterData != null)
            {
                foreach (var monsterData in _allMonsterData)
                    MonsterData.Collect(monsterData.Value);
                _allMonsterData.Clear();
            }
            _heroData = null;
            // Uses a null-conditional because Dispose may run before Init has created the map.
            _dictAllFighterData?.Clear();
        }
        #endregion

        #region 战斗数据
        private void InitBattleLevel()
        {
            // A battle starts at level 1 with no experience.
            _battleExp = 0;
            _battleLevel = 1;
        }

        /// <summary>
        /// Experience carries over: any excess stays after a level-up, and CheckLevelUp runs once
        /// per gain.
        /// </summary>
        private void AddExp(int num)
        {
            _battleExp += num;
            DispatchEvent("battleExpChange");
            CheckLevelUp();
        }

        /// <summary>
        /// 检查连击等级
        /// </summary>
        public bool CheckLevelUp()
        {
            // Levels change only while BattleManager reports a fight in progress. Otherwise
            // experience builds up unchanged until a later call.
            if (BattleManager.Instance.IsFighting)
            {
                var def = BattleLevelConfig.Get(_battleLevel);
                // The level rises at most once per call. With 250 experience and ExpNeed 100, one
                // call adds a level and leaves 150 experience, and another call is needed for the
                // next level.
                if (_battleExp >= def.ExpNeed)
                {
                    _battleExp -= def.ExpNeed;
                    _battleLevel++;
                    DispatchEvent("battleLevelChange");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取当前经验进度
        /// </summary>
        public float GetExpPercent()
        {
            // Capped at 1. For example, 30 experience toward ExpNeed 120 gives 0.25.
            var def = BattleLevelConfig.Get(_battleLevel);
            if (_battleExp >= def.ExpNeed)
            {
                return 1;
            }

            return _battleExp * 1.0f / def.ExpNeed;
        }

        /// <summary>
        /// 获取战斗等级
        /// </summary>
        public int GetBattleLevel()
        {
            return _battleLevel;
        }

        /// <summary>
        /// 技能奖励增加金币
        /// </summary>
        public void AddSkillGold(int num, Vector3 position)
        {
            // Skill gold is not added to BattleGold here. Only the event carries the amount and
            // position, as a pair.
            DispatchEvent("addSkillGold", new KeyValuePair<int, Vector3>(num, position));
        }

        public void AddSkillRogue(Vector3 position)
        {
            DispatchEvent("addSkillRogue", position);
        }

        public void AddSkillHpPick(Vector3 position, float value)
        {
            DispatchEvent("addSkillHpPick", new KeyValuePair<float, Vector3>(value, position));
        }

        private void InitBattleRewards()
        {
            BattleGold = 0;
            BattleItems = new List<ItemData>();
        }

        public void AddGold(int num)
        {
            // Kill gold and direct calls both add to this total, and GetBattleRewards turns it
            // into a single gold item.
            BattleGold += num;
            DispatchEvent("battleGoldChange");
        }

        /// <summary>
        /// A RandomItem config expands into whatever PlayerModel.GetRandomItem returns for one
        /// draw. Every other type adds one entry with count 1. Repeated ids stay as separate
        /// entries.
        /// </summary>
        void AddItems(IEnumerable<int> ids)
        {
            foreach (var item in ids)
            {
                var cfg = ItemConfig.Get(item);
                switch (cfg.Type)
                {
                    default:
                        BattleItems.Add(new ItemData(item, 1));
                        break;
                    case ItemType.RandomItem:
                        var items = PlayerModel.GetRandomItem(cfg.RandomId, 1);
                        foreach (var i in items)
                        {
                            BattleItems.Add(i);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 战斗中的掉落技能
        /// </summary>
        /// <param name="ids"></param>
        private void AddSkills(List<int> ids, long uid)
        {
            // An empty list returns before the monster lookup. Otherwise the monster is found
            // through BattleManager, and one addSkillItems event per skill id carries its
            // position.
            if (ids.Count == 0) return;
            var monster = BattleManager.Instance.GetMonsterByUID(uid);
            foreach (int skillId in ids)
            {
                DispatchEvent("addSkillItems", new KeyValuePair<int,Vector3>(skillId, monster.Pos));
            }
        }

        /// <summary>
        /// Merges everything into one list: items that are not equipment are summed by ConfigID,
        /// and each equipment item keeps its own entry. Gold is added first as one item, then the
        /// battle items, then the map rewards.
        /// </summary>
        public List<ItemData> GetBattleRewards(int map)
        {
            var dict = new Dictionary<int, ItemData>();
            AddReward(new ItemData(ItemID.Gold, BattleGold));
            foreach (var item in BattleItems)
            {
                AddReward(item);
            }

            var mapCfg = MapModel.Instance.GetMapCfg(map);
            var mapRewards = ItemModel.GetRewards(mapCfg.Reward);
            // Map rewards are multiplied by the MonsterCreatorMgr battle level plus one, so a
            // reward of 5 at level 2 becomes 15.
            var reviveCount = MonsterCreatorMgr.Instance.GetBattleLevel() + 1;
            foreach (var item in mapRewards)
            {
                AddReward(new ItemData(item.ConfigID, item.Count * reviveCount));
            }

            // The dictionary values are copied out, and the sort below orders them by ConfigID.
            var list = new List<ItemData>();
            foreach (var item in dict)
            {
                list.Add(item.Value);
            }

            list.Sort((a, b) => a.ConfigID < b.ConfigID ? -1 : 1);
            return list;

            void AddReward(ItemData itemData)
            {
                var cfg = itemData.GetConfig();
                switch (cfg.Type)
                {
                    case ItemType.Equip:
                    {
                        // Equipment items get keys from the unit id counter so they never merge. The
                        // cast to int keeps only the low bits of the long id, and the loop skips
                        // any key already used.
                        var id = (int)GenerateUnitID();
                        while (dict.ContainsKey(id))
                        {
                            id = (int)GenerateUnitID();
                        }

                        dict.Add(id, itemData);
                    } break;
                    default:
                    {
                        if (dict.TryGetValue(itemData.ConfigID, out var d2))
                        {
                            // Merging changes the Count of the copy held in the dictionary.
                            d2.Count += itemData.Count;
                        }
                        else
                        {
                            // Storing a fresh ItemData means later merges never change the entries
                            // of BattleItems or of the map reward list.
                            dict.Add(itemData.ConfigID, new ItemData(itemData.ConfigID, itemData.Count));
                        }
                    } break;
                }
            }
        }
        #endregion
    }
}
