/*
 * Runs one battle session. It owns the player's hero, the summoned hero clones, and the lists of
 * live monsters and bullets. It creates and disposes their scene objects when BattleModel raises
 * events, and ticks them every frame. Init must run first: it builds the lists, finds the scene
 * nodes, subscribes to events and initialises the related models. StartGame then resets the timer
 * and relive counters and sets the fighting flag that gates Update. Query methods let skills pick
 * monster targets, and GameFailed either offers a relive or falls through to ForceGameFailed
 * before Dispose tears everything down.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;

namespace GameHotfix.Game
{
    public class BattleManager : Singleton<BattleManager>
    {
        /// <summary>
        /// 攻击顶部限制,攻击怪物时，怪物的y坐标小于这个值才算作攻击
        /// </summary>
        public readonly float AttackTopLimit = Utils.GetScreenRatio() - 1;
        /// <summary>
        /// Maps each dropped skill-item GameObject to the skill id it casts when picked up.
        /// AddSkillItem fills it, and RemoveSkillItem and Dispose drain it.
        /// </summary>
        private Dictionary<UnityEngine.GameObject, int> _skillItems = new Dictionary<UnityEngine.GameObject, int>();
        /// <summary>
        /// These four lists are created in Init and set to null in Dispose, so most methods below
        /// assume Init has run.
        /// </summary>
        private List<BulletBase> _allBullets;
        private List<Monster> _allMonsters;
        /// <summary>
        /// Monster data received through "addMonsterUnit" that has not yet become a Monster. Update
        /// drains it, and RemoveMonster counts it when deciding whether every monster is gone.
        /// </summary>
        private List<MonsterData> _monsterDataPool;
        private List<Hero> _summonHeroUnit;
        /// <summary>
        /// A shared loop cursor reused by each update loop in Update, which resets it to 0 before
        /// each loop.
        /// </summary>
        private int _index;
        private Transform _unitRoot;
        /// <summary>
        /// Gates Update. GameFailed and pausing clear it; StartGame, ReLive and unpausing set it.
        /// </summary>
        private bool _isFighting = false;
        public bool IsFighting => _isFighting;
        /// <summary>
        /// 主角出生时，显示的方向
        /// </summary>
        private Vector3 _heroEuler = new Vector3(30, 180, 0);
        /// <summary>
        /// 战斗单元节点
        /// </summary>
        public Transform UnitRoot => _unitRoot;
        /// <summary>
        /// 技能物品根节点
        /// </summary>
        private Transform _itemsRoot;
        /// <summary>
        /// 战场的Hero对象（玩家操作的那个）
        /// </summary>
        public Hero Hero { get; private set; }
        /// <summary>
        /// 战场背景图
        /// </summary>
        private UnityEngine.SpriteRenderer _mapRender;
        /// <summary>
        /// 使用钻石复活次数
        /// </summary>
        public int useDiaRelivedCount = 0;
        /// <summary>
        /// 使用看广告复活次数
        /// </summary>
        public int useADRelivedCount = 0;
        /// <summary>
        /// 记录战场发生的时间：以秒为单位
        /// </summary>
        public float BattleTime { get; private set; }

        /// <summary>
        /// 游戏失败
        /// </summary>
        public void GameFailed()
        {
            // 检测复活功能是否开启
            GameInit.Framework.Logger.LogError("战斗失败");
            // Clearing the flag first stops Update from ticking units, the battle timer and skill
            // actions while the relive or failure dialog is up.
            _isFighting = false;
            // A relive is offered only while CheckRelive passes; otherwise the battle ends
            // immediately.
            if (CheckRelive())
            {
                // 弹窗提示是否要复活
                DialogManager.ShowRecoverDialog();
            }
            else
            {
                ForceGameFailed();
            }
        }

        /// <summary>
        /// Ends the battle for good: it reports the failure to analytics, clears skill actions,
        /// shows the failure dialog and updates the stored best survival time.
        /// </summary>
        public void ForceGameFailed()
        {
            var level = PlayerModel.GetLevel();
            var reliveCount = useDiaRelivedCount + useADRelivedCount;
            var createCount = MonsterCreatorMgr.Instance.GetBattleLevel() + 1;
            var enterCount = MapModel.Instance.GetEnterCount(MapModel.Instance.GetCurMap());
            AnalyticsModel.Instance.TrackLevelFail(level, createCount, reliveCount, enterCount);
            // 清除战斗技能Action
            SkillActionMgr.Instance.RemoveAllSkillAction();
            // 弹窗显示本次共积攒了多少黄金
            DialogManager.ShowFailureDialog();
            // 记录当前最佳时间
            var map = MapModel.Instance.GetCurMap();
            // The best time is tracked only while playing the highest map reached; replaying an
            // earlier map leaves the record untouched.
            if (map == MapModel.Instance.GetTopMap())
            {
                // When the top map has changed since the record was stored, the record restarts at
                // 0 so a time from the previous map is not compared against.
                if (map != LocalDataManager.BattleData.recordMap)
                {
                    // 地图切换时，需要重置下
                    LocalDataManager.BattleData.recordMap = map;
                    LocalDataManager.BattleData.bestRecord = 0;
                }
                // The float time is compared but a rounded int is stored. With a record of 41, a
                // time of 41.6 stores 42, while 41.3 passes the test and stores 41 again.
                // Math.Round uses banker's rounding by default, so 40.5 becomes 40.
                if (BattleTime > LocalDataManager.BattleData.bestRecord)
                {
                    LocalDataManager.BattleData.bestRecord = (int)Math.Round(BattleTime);
                    LocalDataManager.BattleData.Save();
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // The lists are rebuilt on every Init, so a manager that was disposed can be
            // initialised again for the next battle.
            _allMonsters = new List<Monster>();
            _allBullets = new List<BulletBase>();
            _summonHeroUnit = new List<Hero>();
            _monsterDataPool = new List<MonsterData>();
            // Listeners are registered before the models below are initialised, so events those
            // models raise from then on reach this manager.
            AddEvent();
            // GameObject.Find returns null when no active object named BattleRoot exists, and the
            // Find calls that follow would then throw NullReferenceException.
            var battleRoot = UnityEngine.GameObject.Find("BattleRoot");
            _unitRoot = battleRoot.transform.Find("NPCRoot");
            _itemsRoot = battleRoot.transform.Find("ItemsRoot");
            var battleResRoot = battleRoot.transform.Find("ResPoolRoot");
            _mapRender = battleRoot.transform.Find("MapBG").GetComponent<UnityEngine.SpriteRenderer>();
            _unitRoot = battleRoot.transform.Find("NPCRoot");
            // The pool root is set before anything is built from BattleResPool, such as skill
            // items.
            BattleResPool.BattleResPoolRoot = battleResRoot;
            SkillDataModel.Instance.Init();
            SkillActionMgr.Instance.Init();
            // 构建Rogue
            RogueModel.Instance.Init();
            // A non-zero SkillTest.MapId overrides the map; 0 means MapModel's current map is
            // used.
            var mapId = SkillTest.Instance.MapId;
            if (mapId == 0) mapId = MapModel.Instance.GetCurMap();
            BattleModel.Instance.Init(mapId);
            MonsterCreatorMgr.Instance.Init();
            // Fire-and-forget: Init returns before the background sprite has loaded.
            LoadMapSprite();
        }

        /// <summary>
        /// Being async void, it cannot be awaited; the background object is activated only once its
        /// sprite has been assigned.
        /// </summary>
        private async void LoadMapSprite()
        {
            _mapRender.sprite = await ResourceManager.LoadAssetAsync<UnityEngine.Sprite>(GameResPathUtils.GetMapSpritePath(BattleModel.Instance.ChapterMapName));
            _mapRender.gameObject.SetActive(true);
        }

        /// <summary>
        /// Call after Init. It resets the per-run state that ForceGameFailed and CheckRelive read
        /// later.
        /// </summary>
        public void StartGame()
        {
            BattleTime = 0;
            _isFighting = true;
            useDiaRelivedCount = 0;
            useADRelivedCount = 0;
            AttributeModel.ClearCache();
            // The enter count raised here is the value ForceGameFailed later reports for this map.
            MapModel.Instance.AddEnterCount();
            MonsterCreatorMgr.Instance.StartRefresh();
            AnalyticsModel.Instance.TrackMapStart();
            // 触发装备
            RogueModel.Instance.TriggerEquipSkill();
        }

        /// <summary>
        /// Resumes the battle, then moves the monster creator to its next round.
        /// </summary>
        public void GameRogueEnd()
        {
            GamePause(false);
            MonsterCreatorMgr.Instance.NextRound();
        }

        /// <summary>
        /// Pauses the hero, each monster and the frame timers. Bullets and summoned clones get no
        /// pause call, but Update stops ticking them while the flag is false.
        /// </summary>
        public void GamePause(bool isPause)
        {
            _isFighting = !isPause;
            Hero?.GamePause(isPause);
            if (_allMonsters != null)
            {
                for (var i = 0; i < _allMonsters.Count; i++) _allMonsters[i].GamePause(isPause);
            }

            // FrameTimerHeap is paused globally, not per unit; Dispose unpauses it again.
            FrameTimerHeap.Pause(isPause);
        }

        /// <summary>
        /// The counters incremented here feed CheckRelive, so each relive brings the limit closer.
        /// </summary>
        public void ReLive(bool useDiamondRelive)
        {
            if (useDiamondRelive) useDiaRelivedCount++;
            else useADRelivedCount++;
            Hero.Relive(useDiamondRelive);
            // Update resumes on the next frame, including the battle timer.
            _isFighting = true;
            // 释放复活技能
            SkillActionMgr.Instance.CastSkill(60081, new Vector3(0, 3, 0));
        }

        /// <summary>
        /// 检测是否能复活
        /// </summary>
        /// <returns>返回</returns>
        private bool CheckRelive()
        {
            // Constant 1031 caps the total relives and constant 1032 is the lowest top map that
            // allows any relive. If 1031 held 2, one diamond relive plus one ad relive gives 1 + 1
            // >= 2, so no further relive is offered.
            var initNum = ConstantConfig.Get(1031).Value;
            var initDen = ConstantConfig.Get(1032).Value;
            if (useDiaRelivedCount + useADRelivedCount >= initNum)
            {
                // 复活次数已满
                return false;
            }
            // If 1032 held 5 and the highest map reached were 4, then 5 > 4 and no relive is
            // offered.
            if (initDen > MapModel.Instance.GetTopMap())
            {
                // 大于等于第5大关开始复活，只能复活max次
                return false;
            }
            return true;
        }

        /// <summary>
        /// 监听发生的事件
        /// </summary>
        private void AddEvent()
        {
            // Every unit event goes to OnBattleEvent, which branches on the event's Type string.
            // Skill items use a separate handler because their payload is not a BattleEvent unit.
            BattleModel.Instance.AddEventListener("addMonsterUnit", OnBattleEvent);
            BattleModel.Instance.AddEventListener("addHeroUnit", OnBattleEvent);
            BattleModel.Instance.AddEventListener("addBulletUnit", OnBattleEvent);
            BattleModel.Instance.AddEventListener("removeBulletUnit", OnBattleEvent);
            BattleModel.Instance.AddEventListener("removeMonsterUnit", OnBattleEvent);
            BattleModel.Instance.AddEventListener("addSkillItems", OnSkillItemEvent);
            BattleModel.Instance.AddEventListener("sceneUnitAddBuff", OnBattleEvent);
        }

        /// <summary>
        /// Must list exactly the same event and handler pairs as AddEvent; otherwise a leftover
        /// handler would keep firing after Dispose.
        /// </summary>
        private void RemoveEvent()
        {
            BattleModel.Instance.RemoveEventListener("addMonsterUnit", OnBattleEvent);
            BattleModel.Instance.RemoveEventListener("addHeroUnit", OnBattleEvent);
            BattleModel.Instance.RemoveEventListener("addBulletUnit", OnBattleEvent);
            BattleModel.Instance.RemoveEventListener("removeBulletUnit", OnBattleEvent);
            BattleModel.Instance.RemoveEventListener("removeMonsterUnit", OnBattleEvent);
            BattleModel.Instance.RemoveEventListener("addSkillItems", OnSkillItemEvent);
            BattleModel.Instance.RemoveEventListener("sceneUnitAddBuff", OnBattleEvent);
        }

        private void OnBattleEvent(BaseEvent evt)
        {
            // Assumes every event on these channels is a BattleEvent; any other type gives null
            // here, and reading Type then throws.
            var battleEvent = evt as BattleEvent;
            switch (battleEvent.Type)
            {
                case "addMonsterUnit":
                    // The as cast yields null for a wrong unit type. AddMonster still queues it,
                    // and CreateMonster later skips the null.
                    AddMonster(battleEvent.Unit as MonsterData);
                    break;
                case "addHeroUnit":
                    AddHero(battleEvent.Unit as HeroData);
                    break;
                case "addBulletUnit":
                    AddBullet(battleEvent.Unit as BulletData);
                    break;
                case "removeBulletUnit":
                    RemoveBullet(battleEvent.UnitId);
                    break;
                case "removeMonsterUnit":
                    RemoveMonster(battleEvent.UnitId);
                    break;
                case "sceneUnitAddBuff":
                    UnitAddBuff(battleEvent);
                    break;
                default:
                    break;
            }
        }

        private void OnSkillItemEvent(BaseEvent evt)
        {
            // The payload must be a boxed KeyValuePair of skill id and world position; unboxing
            // anything else throws InvalidCastException.
            var info = (KeyValuePair<int, Vector3>)evt.EventObj;
            AddSkillItem(info.Key, info.Value);
        }

        private void UnitAddBuff(BattleEvent evt)
        {
            // A buff event that lacks a unit or a buff is ignored, and so is one whose uid matches
            // no fighter, through the null-conditional call below.
            if (evt.Unit == null || evt.Buff == null) return;
            var fighter = GetFighterByUID(evt.Unit.UnitUid);
            fighter?.AddBuff(evt.Buff);
        }

        /// <summary>
        /// 创建子弹对象
        /// </summary>
        /// <param name="data"></param>
        private async void AddBullet(BulletData data)
        {
            // Null data and a uid that is already in the list are both logged and dropped.
            if (data == null)
            {
                GameInit.Framework.Logger.LogError("BattleManager.AddBullet() => 创建bullet失败，数据为空");
                return;
            }
            var bullet = GetBulletByUID(data.UnitUid);
            if (bullet != null)
            {
                GameInit.Framework.Logger.LogError("BattleManager.AddBullet() => 重复创建Bullet，uid:" + data.UnitUid);
                return;
            }
            // The bullet joins the list and is placed only after the factory finishes. It starts
            // at data.Pos, facing along the angles computed from data.Pos toward data.TargetPos.
            bullet = await UnitFactory.CreateUnit<BulletBase>(UnitType.Bullet, data);
            _allBullets.Add(bullet);
            bullet.SetParent(_unitRoot, data.Pos, Vector3MathUtils.GetEulerAngles(data.Pos, data.TargetPos));
        }

        private BulletBase GetBulletByUID(long uid)
        {
            // A linear scan in list order; entries whose bullet data is null are skipped.
            if (_allBullets == null || _allBullets.Count == 0) return null;
            for (var i = 0; i < _allBullets.Count; i++)
            {
                var data = _allBullets[i].GetBulletData();
                if (data != null && data.UnitUid == uid)
                    return _allBullets[i];
            }
            return null;
        }

        /// <summary>
        /// 移出战场上的一颗子弹
        /// </summary>
        /// <param name="uid"></param>
        private void RemoveBullet(long uid)
        {
            var bullet = GetBulletByUID(uid);
            if (bullet == null)
            {
                GameInit.Framework.Logger.LogError("BattleManager.RemoveBullet() => 移出Bullet出错，找不到Bullet实体对象，uid:" + uid);
                return;
            }
            // The bullet is disposed and then removed from the list, so Update never ticks it
            // again.
            bullet.Dispose();
            _allBullets.Remove(bullet);
        }

        /// <summary>
        /// 根据uid 查找战场匹配的对象
        /// </summary>
        /// <param name="uid"></param>
        public FighterUnit GetFighterByUID(long uid)
        {
            // Lookup order is the main hero, then the summoned clones, then the monsters; the
            // first match wins, and null comes back if nothing matches.
            if (Hero != null && uid == Hero.FighterData.UnitUid)
                return Hero;
            if (_summonHeroUnit != null)
            {
                // 查找召唤英雄
                for (var i = 0; i < _summonHeroUnit.Count; i++)
                {
                    if (_summonHeroUnit[i].FighterData.UnitUid == uid)
                        return _summonHeroUnit[i];
                }
            }
            return GetMonsterByUID(uid);
        }

        public Monster GetMonsterByUID(long uid)
        {
            // A linear scan that skips monsters without fighter data. It relies on Init having
            // created the list.
            for (var i = 0; i < _allMonsters.Count; i++)
            {
                if (_allMonsters[i].FighterData == null) continue;
                if (_allMonsters[i].FighterData.UnitUid == uid)
                    return _allMonsters[i];
            }
            return null;
        }

        /// <summary>
        /// 随机找一个符合条件的怪物
        /// </summary>
        /// <returns></returns>
        public Monster FindMonsterTarget()
        {
            // Picks a single random index with no retry. If that monster has no data or is dead,
            // null is returned even when other monsters are alive, so callers must handle null.
            if (_allMonsters == null || _allMonsters.Count == 0) return null;
            var index = UnityEngine.Random.Range(0, _allMonsters.Count);
            var targetData = _allMonsters[index].GetUnitData<MonsterData>();
            if (targetData != null && targetData.CurHp > 0)
            {
                return _allMonsters[index];
            }
            return null;
        }

        /// <summary>
        /// 找距离最近的一个怪物
        /// </summary>
        /// <returns>返回找到的怪物，如果此范围没有怪物返回null</returns>
        public Monster FindNearestMonster(Vector3 pos, float range)
        {
            if (_allMonsters == null || _allMonsters.Count == 0) return null;
            // 100000 acts as an upper bound; the range test below still has to pass, so an
            // out-of-range monster is never chosen.
            float minDistance = 100000;
            Monster newTarget = null;
            Monster monster;
            float distance = 0;
            for (var i = 0; i < _allMonsters.Count; i++)
            {
                monster = _allMonsters[i];
                // Dead monsters, monsters without data, and monsters higher than AttackTopLimit
                // are not eligible.
                if (monster.FighterData == null || monster.FighterData.CurHp <= 0 || monster.Pos.y > AttackTopLimit)
                    continue;
                distance = Vector3MathUtils.GetDistance2D(monster.Pos, pos);
                // Because of >=, an equal distance replaces the current pick. For two monsters
                // each 3 units away with range 5, the later one in the list is returned.
                if (distance <= range && minDistance >= distance)
                {
                    minDistance = distance;
                    newTarget = monster;
                }
            }
            return newTarget;
        }

        /// <summary>
        /// 找血量最少者
        /// </summary>
        /// <returns></returns>
        public Monster FindLeastHpMonster()
        {
            // Unlike the other finders, this one has no range or AttackTopLimit test: any living
            // monster can be picked.
            if (_allMonsters == null || _allMonsters.Count == 0) return null;
            Monster monster = null;
            for (var i = 0; i < _allMonsters.Count; i++)
            {
                var newMonster = _allMonsters[i];
                var newMonsterData = newMonster.GetUnitData<MonsterData>();
                if (newMonsterData == null || newMonsterData.CurHp <= 0) continue;
                if (monster == null)
                {
                    monster = newMonster;
                }
                else if (monster.GetUnitData<MonsterData>().CurHp > newMonsterData.CurHp)
                {
                    monster = newMonster;
                }
            }
            return monster;
        }

        /// <summary>
        /// 寻找一个对象
        /// </summary>
        public Monster FindMonsterTarget(Vector3 pos, float range)
        {
            // 需要排除的目标对象
            return FindMonsterTarget(pos, range, new List<long>());
        }

        public Monster FindMonsterTarget(Vector3 pos, float range, List<long> exclude)
        {
            // Returns the first qualifying monster in list order, not the nearest. A monster
            // qualifies when it is within range, alive, below AttackTopLimit, and its uid is not
            // in exclude.
            if (_allMonsters == null || _allMonsters.Count == 0) return null;
            Monster newTarget = null;
            for (var i = 0; i < _allMonsters.Count; i++)
            {
                newTarget = _allMonsters[i];
                var targetData = newTarget.GetUnitData<MonsterData>();
                float distance = Vector3MathUtils.GetDistance2D(newTarget.Pos, pos);
                if (distance <= range && targetData.CurHp > 0 && newTarget.Pos.y < AttackTopLimit)
                {
                    if (!exclude.Contains(targetData.UnitUid))
                    {
                        return newTarget;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 寻找范围内候选敌人
        /// </summary>
        public List<Monster> FindMonstersTarget(Vector3 pos, float range)
        {
            // Works as a contact test: the circle query runs only when some eligible monster is
            // within 0.5 of pos; otherwise the result is null.
            var target = FindMonsterTarget(pos, 0.5f);
            if (target != null)
            {
                // 监测范围内的单位
                return FindMonstersByCircle(pos, range);
            }
            return null;
        }

        /// <summary>
        /// 查找一定矩形范围内的怪物
        /// </summary>
        public List<Monster> FindMonstersByRect(Quaternion rot, Vector3 pos, float width, float height)
        {
            // Returns null when there are no monsters, but an empty list when none match, so
            // callers must check both.
            if (_allMonsters == null || _allMonsters.Count == 0) return null;
            List<Monster> monsters = new List<Monster>();
            for (var i = 0; i < _allMonsters.Count; i++)
            {
                var m_pos = _allMonsters[i].Pos;
                // The box is axis-aligned and centred on pos. With width 4 and height 2 at the
                // origin, a monster at (1.5, 0.8) is inside and one at (2.5, 0) is not.
                if (Math.Abs(m_pos.x - pos.x) <= width / 2f && Math.Abs(m_pos.y - pos.y) <= height / 2f)
                {
                    var targetData = _allMonsters[i].GetUnitData<MonsterData>();
                    if (targetData.CurHp > 0 && _allMonsters[i].Pos.y < AttackTopLimit)
                        monsters.Add(_allMonsters[i]);
                }
            }
            return monsters;
        }

        /// <summary>
        /// 查找一定圆形范围内的怪物
        /// 不需要监测敌人方向
        /// </summary>
        public List<Monster> FindMonstersByCircle(Vector3 pos, float radius)
        {
            if (_allMonsters == null || _allMonsters.Count == 0) return null;
            List<Monster> monsters = new List<Monster>();
            Monster monster;
            MonsterData targetData;
            float distance;
            for (var i = 0; i < _allMonsters.Count; i++)
            {
                monster = _allMonsters[i];
                targetData = monster.GetUnitData<MonsterData>();
                distance = Vector3MathUtils.GetDistance2D(monster.Pos, pos);
                // Same eligibility as the other finders: within the radius, alive, and below
                // AttackTopLimit.
                if (distance <= radius && targetData.CurHp > 0 && monster.Pos.y < AttackTopLimit)
                    monsters.Add(monster);
            }
            return monsters;
        }

        /// <summary>
        /// 获取英雄的队友
        /// </summary>
        public List<FighterUnit> FindFriendlyUnitExceptSelf(FighterUnit self)
        {
            // 占时没有多英雄，直接返回
            List<FighterUnit> list = new List<FighterUnit>();
            // A monster gets every other monster back. Any other unit type gets a list holding
            // only the main hero; summoned clones are never included.
            if (self.UnitType == UnitType.Monster)
            {
                for (int i = 0; i < _allMonsters.Count; i++)
                {
                    if (_allMonsters[i] == self) continue;
                    list.Add(_allMonsters[i]);
                }
            }
            else
            {
                list.Add(Hero);
            }
            return list;
        }

        private void AddMonster(MonsterData data)
        {
            // Only queues the data; Update turns queued data into monsters, at most ten per frame.
            _monsterDataPool.Add(data);
        }

        private void RemoveMonster(long uid)
        {
            Monster monster = GetMonsterByUID(uid);
            if (monster == null)
            {
                // Unlike RemoveBullet, an unknown uid is ignored silently.
                return;
            }
            _allMonsters.Remove(monster);
            monster.Dispose();
            // 验证是否全部怪物都消灭了
            if (_monsterDataPool.Count == 0 && _allMonsters.Count == 0)
                MonsterCreatorMgr.Instance.CheckGameStatus();
        }

        /// <summary>
        /// Once the monster exists it announces "addMonsterToStage" with its uid, and
        /// "addBossToStage" as well for a boss. Each call runs on its own, so monsters queued in
        /// one frame can join the list in completion order.
        /// </summary>
        private async void CreateMonster(MonsterData data)
        {
            if (data == null) return;
            Monster monster = await UnitFactory.CreateUnit<Monster>(UnitType.Monster, data);
            _allMonsters.Add(monster);
            // Monsters are placed with zero rotation, while heroes use _heroEuler.
            monster.SetParent(_unitRoot, data.Pos, Vector3.zero);
            BattleModel.Instance.DispatchEvent(new BattleEvent("addMonsterToStage", data.UnitUid));
            if (data.IsBoss) BattleModel.Instance.DispatchEvent("addBossToStage");
        }

        private async void AddSkillItem(int skillId, Vector3 pos)
        {
            var cfg = SkillConfig.Get(skillId);
            // A skill id with no config drops nothing.
            if (cfg != null)
            {
                var resObject = await BattleResPool.ConstructObjectAsync(GameResPathUtils.GetModelPath(cfg.BulletRes));
                resObject.SetActive(true);
                resObject.transform.SetParent(_itemsRoot);
                resObject.transform.position = pos;
                // The pooled object is keyed by identity, so the same GameObject cannot be
                // registered twice while it is still in the dictionary.
                _skillItems.Add(resObject, skillId);
            }
        }

        public List<UnityEngine.GameObject> GetSkillItems()
        {
            // Returns a copy, so callers can call RemoveSkillItem while walking the result without
            // changing the dictionary during its own enumeration.
            List<UnityEngine.GameObject> items = new List<UnityEngine.GameObject>();
            foreach (var item in _skillItems)
            {
                items.Add(item.Key);
            }
            return items;
        }

        public void RemoveSkillItem(UnityEngine.GameObject item)
        {
            // An item not in the dictionary is ignored, so picking the same item twice casts its
            // skill only once.
            if (_skillItems.TryGetValue(item, out var skillId))
            {
                _skillItems.Remove(item);
                switch (skillId)
                {
                    // Skill 60081 is cast at the fixed point (0, 3, 0), the same as in ReLive;
                    // every other skill is cast where the item lay.
                    case 60081:
                        SkillActionMgr.Instance.CastSkill(skillId, new Vector3(0, 3, 0));
                        break;
                    default:
                        SkillActionMgr.Instance.CastSkill(skillId, item.transform.position);
                        break;
                }
                // The object goes back to the pool under the same model path AddSkillItem built it
                // from; without a config it is destroyed instead.
                var cfg = SkillConfig.Get(skillId);
                if (cfg != null) BattleResPool.CollectObject(GameResPathUtils.GetModelPath(cfg.BulletRes), item);
                else UnityEngine.Object.Destroy(item);
            }
        }

        /// <summary>
        /// 创建英雄
        /// </summary>
        /// <param name="data"></param>
        private async void AddHero(FighterDataBase data)
        {
            // Hero is assigned only after creation completes. Until then it is null, and Update,
            // GamePause and GetFighterByUID skip it.
            Hero = await UnitFactory.CreateUnit<Hero>(UnitType.Hero, data);
            Hero.SetParent(_unitRoot, data.Pos, _heroEuler);
        }

        /// <summary>
        /// 使英雄有一定的分身数量
        /// </summary>
        public async void SummonHero(int count)
        {
            // Without a main hero nothing is summoned, and any existing clones stay.
            if (Hero == null) return;
            // Existing clones are cleared first, so count is the total number of clones, not extra
            // ones.
            RemoveSummonFighter();
            float scale = 1;
            float per = 1;
            for (int i = 1; i <= count; i++)
            {
                // Clones alternate sides and step outward two units at a time. For count 3 they go
                // to hero x - 2, x + 2, then x - 4, because per = ceil(i / 2) gives 1, 1, 2.
                scale *= -1;
                per = UnityEngine.Mathf.Ceil(i / 2f);
                // Each clone gets its own copy of the hero data from BattleModel.
                var cloneData = BattleModel.Instance.CloneHeroData();
                Vector3 pos = new Vector3(2f * scale * per + Hero.Pos.x, Hero.Pos.y, Hero.Pos.z);
                Hero summonUnit = await UnitFactory.CreateUnit<Hero>(UnitType.Hero, cloneData);
                summonUnit.SetParent(_unitRoot, pos, _heroEuler);
                _summonHeroUnit.Add(summonUnit);
            }
        }

        /// <summary>
        /// 清除召唤英雄
        /// </summary>
        public void RemoveSummonFighter()
        {
            // Guards against the null list left behind by Dispose.
            if (_summonHeroUnit == null) return;
            _summonHeroUnit.ForEach(fighter =>
            {
                fighter.Dispose();
            });
            _summonHeroUnit.Clear();
        }

        /// <summary>
        /// 处理每一帧的逻辑
        /// </summary>
        public void Update(float deltaTime)
        {
            // Nothing advances while paused, after a failure, or before StartGame, and that
            // includes BattleTime.
            if (!_isFighting) return;
            if (_monsterDataPool != null && _monsterDataPool.Count > 0)
            {
                // At most ten monsters are created per frame; 25 queued entries take three frames
                // (10, 10, 5). RemoveRange then drops exactly the entries just handed to
                // CreateMonster.
                var num = UnityEngine.Mathf.Min(10, _monsterDataPool.Count);
                for (int i = 0; i < num; i++) CreateMonster(_monsterDataPool[i]);
                _monsterDataPool.RemoveRange(0, num);
            }
            // Tick order is monsters, bullets, clones, the battle timer, the hero, skill actions,
            // then the monster creator.
            _index = 0;
            //更新阶段
            for (; _index < _allMonsters.Count; _index++) _allMonsters[_index].Update(deltaTime);
            _index = 0;
            for (; _index < _allBullets.Count; _index++) _allBullets[_index].Update(deltaTime);
            if (_summonHeroUnit.Count > 0)
            {
                _index = 0;
                for (; _index < _summonHeroUnit.Count; _index++) _summonHeroUnit[_index].Update(deltaTime);
            }
            // Time accumulates only while fighting, so time spent paused or in dialogs is not
            // counted in the best record.
            BattleTime += deltaTime;
            Hero?.Update(deltaTime);
            // 技能更新
            SkillActionMgr.Instance.Update(deltaTime);
            MonsterCreatorMgr.Instance.Update(deltaTime);
        }

        /// <summary>
        /// 退出战斗场景时，调用这个函数去清理内存
        /// </summary>
        public void Dispose()
        {
            // Unsubscribing first stops late events from creating or removing units while teardown
            // is under way.
            RemoveEvent();
            if (_allMonsters != null)
            {
                for (var i = 0; i < _allMonsters.Count; i++) _allMonsters[i].Dispose();
                _allMonsters.Clear();
                _allMonsters = null;
            }
            if (_allBullets != null)
            {
                for (var j = 0; j < _allBullets.Count; j++) _allBullets[j].Dispose();
                _allBullets.Clear();
                _allBullets = null;
            }

            // Skill items are destroyed rather than pooled, because the battle pool is released
            // further down.
            foreach (var item in _skillItems)
            {
                UnityEngine.Object.Destroy(item.Key);
            }
            _skillItems.Clear();
            // Only hides the background; the sprite stays assigned until the next LoadMapSprite.
            _mapRender.gameObject.SetActive(false);
            RemoveSummonFighter();
            _summonHeroUnit = null;
            // Monster data still waiting in the queue is discarded without ever being created.
            _monsterDataPool?.Clear();
            _monsterDataPool = null;
            Hero?.Dispose();
            Hero = null;
            MonsterCreatorMgr.Instance.Dispose();
            SkillActionMgr.Instance.Dispose();
            BattleModel.Instance.Dispose();
            BattleResPool.ReleaseBattleRes();
            SkillDataModel.Instance.Dispose();
            // Timers are unpaused so that leaving a battle while it is paused does not leave them
            // frozen. A new battle needs Init to run again.
            FrameTimerHeap.Pause(false);
            RogueModel.Instance.Dispose();
        }
    }
}
