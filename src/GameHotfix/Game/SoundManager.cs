/*
 * Plays named sounds through a pool of SoundPlayer objects, with volume, delay, limits and
 * exclusions taken from SoundVolConfig by sound name. PlaySound checks a global cap and a
 * per-config cap, takes a pooled or new player with a new id, stops players of configs listed in
 * ExcludeID, and records the player in two id maps. StopSound undoes each of those steps and
 * returns the player to the pool. Background sounds skip both caps and are tracked in a separate
 * set so the global count stays correct. Init must run before playing, and Update forwards each
 * frame's delta to every running player.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using Logger = GameInit.Framework.Logger;

namespace GameHotfix.Game
{
    public class SoundManager : GameHotfix.Framework.Singleton<SoundManager>
    {
        public const int MAX = 5;

        /// <summary>
        /// Stopped players waiting for reuse sit under SoundPoolRoot; running players live under
        /// SoundRunRoot.
        /// </summary>
        private Queue<SoundPlayer> _playerPool;
        private Transform _soundPoolRoot;
        private Transform _soundRunRoot;

        /// <summary>
        /// Two-way mapping between config IDs and running player ids. ExcludeID handling uses it to
        /// find players to stop, and StopSound keeps both sides in step.
        /// </summary>
        private Dictionary<int, List<long>> _configId2PlayerId;
        private Dictionary<long, int> _playerId2ConfigId;
        /// <summary>
        /// Number of running non-background sounds, compared with the global cap.
        /// </summary>
        private int _currentCount;
        // Background players, which _currentCount does not count.
        private readonly HashSet<long> _backGroundPlayers = new HashSet<long>();
        /// <summary>
        /// Running count per config ID, kept only for configs with a non-zero Max. An entry is
        /// removed when its count falls to 0.
        /// </summary>
        private Dictionary<int, int> _soundPlayerCount;

        /// <summary>
        /// Last id handed out. Ids start at 1 and only increase, so 0 from PlaySound means nothing
        /// was played.
        /// </summary>
        private long _startId;

        private List<SoundPlayer> _runningPlayers;

        private Dictionary<string, SoundVolDef> _soundVolDefs;

        private int _index;

        public void Init()
        {
            // Requires a scene object named SoundRoot with SoundPoolRoot and SoundRunRoot
            // children. The pool, running list and maps are created here; Update and StopAllSound
            // return early if Init has not run.
            GameObject soundRoot = GameObject.Find("SoundRoot");
            _soundPoolRoot = soundRoot.transform.Find("SoundPoolRoot");
            _soundRunRoot = soundRoot.transform.Find("SoundRunRoot");

            _playerPool = new Queue<SoundPlayer>();
            _runningPlayers = new List<SoundPlayer>();
            _soundPlayerCount = new Dictionary<int, int>();
            _configId2PlayerId = new Dictionary<int, List<long>>();
            _playerId2ConfigId = new Dictionary<long, int>();
        }

        /// <summary>
        /// 获取SoundPlayer
        /// </summary>
        /// <returns></returns>
        private SoundPlayer GetSoundPlayer()
        {
            SoundPlayer player;
            // Reuses a pooled player when one exists; otherwise creates a new GameObject with an
            // AudioSource. Either way the player gets a fresh id and moves under the running root.
            if (_playerPool.Count > 0)
            {
                player = _playerPool.Dequeue();
            }
            else
            {
                GameObject soundItem = new GameObject();
                AudioSource audioSource = soundItem.AddComponent<AudioSource>();
                player = new SoundPlayer(audioSource);
            }

            _startId++;
            player.SoundPlayerId = _startId;
            player.Transform.SetParent(_soundRunRoot, false);
            return player;
        }

        /// <summary>
        /// 播放音效
        /// </summary>
        public long PlayBackGroundSound(string name, bool isLoop = true)
        {
            return PlaySound(name, isLoop, true);
        }

        public long PlaySound(string name, bool isLoop = false, bool isBackGround = false)
        {
            SoundVolDef _config = GetSoundDefConfig(name);
            if (_config == null)
            {
                Logger.LogMagenta("SoundManager.PlaySound() => 音频文件找不到配置,name:" + name);
                return 0;
            }

            // Caps apply only to non-background sounds. An IngoreAllMax of 0 makes the sound obey
            // the global cap from SkillTest.Instance.SoundMax. A non-zero Max limits how many
            // players of this config may run at once. Both counters are incremented here, before a
            // player is taken.
            if (!isBackGround)
            {
                if (_config.IngoreAllMax == 0)
                {
                    if (_currentCount >= SkillTest.Instance.SoundMax)
                        return 0;
                }

                if (_config.Max != 0)
                {
                    if (_soundPlayerCount.ContainsKey(_config.ID))
                    {
                        if (_soundPlayerCount[_config.ID] >= _config.Max)
                            return 0;
                        _soundPlayerCount[_config.ID]++;
                    }
                    else
                    {
                        _soundPlayerCount[_config.ID] = 1;
                    }
                }

                _currentCount++;
            }

            float vol = _config.Volume;
            float delayTime = _config.DelayTime;

            SoundPlayer player = GetSoundPlayer();
            // If the new id is already among the running players, that id is returned without
            // starting playback.
            if (TryGetSoundPlayer(player.SoundPlayerId, out var _))
            {
                Logger.LogMagenta("[SoundManager.PlaySound() => 重复添加音频播放器,id:" + player.SoundPlayerId + "]");
                return player.SoundPlayerId;
            }

            player.Def = _config;
            if (isBackGround) _backGroundPlayers.Add(player.SoundPlayerId);


            player.PlaySound(name, isLoop, vol, delayTime);
            _runningPlayers.Add(player);
            // Configs listed in ExcludeID, unless it is empty or "0", are stopped before the new
            // player is registered under its own config, so the new player is not stopped even if
            // its config lists itself. Both loops run backwards because StopSound removes ids from
            // the list being walked.
            if (_config.ExcludeID.IsValid() && _config.ExcludeID != "0")
            {
                List<int> excludeIds = _config.ExcludeID.ToListInt();
                for (int i = excludeIds.Count - 1; i >= 0; i--)
                {
                    if (!_configId2PlayerId.TryGetValue(excludeIds[i], out var players))
                    {
                        continue;
                    }

                    for (int m = players.Count - 1; m >= 0; m--)
                        StopSound(players[m]);
                }
            }

            if (!_configId2PlayerId.TryGetValue(_config.ID, out var pid2s))
            {
                pid2s = new List<long>();
                _configId2PlayerId.Add(_config.ID, pid2s);
            }

            pid2s.Add(player.SoundPlayerId);
            _playerId2ConfigId[player.SoundPlayerId] = _config.ID;

            return player.SoundPlayerId;
        }

        private SoundVolDef GetSoundDefConfig(string name)
        {
            if (_soundVolDefs == null)
            {
                _soundVolDefs = new Dictionary<string, SoundVolDef>();
                Dictionary<int, SoundVolDef> dic = SoundVolConfig.GetDefDic();
                foreach (var sd in dic)
                    _soundVolDefs[sd.Value.SoundName] = sd.Value;
            }

            // Unknown names return null, which PlaySound logs and turns into 0. When two configs
            // share a SoundName, the one enumerated last wins.
            _soundVolDefs.TryGetValue(name, out var v);
            return v;
        }
        #region 设置音量

        public void ChangeSoundSetting()
        {
            // Reapplies the configured volume to each running player. Uses 1 when a player's sound
            // has no config, and 0 when game sound is turned off.
            for (int i = 0; i < _runningPlayers.Count; i++)
            {
                var volDef = GetSoundDefConfig(_runningPlayers[i].SoundName);
                float originVol = volDef == null ? 1 : volDef.Volume;
                float realVol = LocalDataManager.SettingData.IsOpenGameSound ? originVol : 0;
                _runningPlayers[i].SetVolume(realVol);
            }
        }

        #endregion

        #region 更新

        public void Update(float deltaTime)
        {
            if (_runningPlayers == null)
                return;
            for (_index = 0; _index < _runningPlayers.Count; _index++)
                _runningPlayers[_index].Update(deltaTime);
        }

        #endregion

        public void StopAllSound()
        {
            if (_runningPlayers == null)
                return;
            // Every running player is stopped, pooled and reparented, and all counters and maps
            // are cleared at once, without going through StopSound.
            for (int i = 0; i < _runningPlayers.Count; i++)
            {
                _runningPlayers[i].StopSound();
                _playerPool.Enqueue(_runningPlayers[i]);
                _runningPlayers[i].Transform.SetParent(_soundPoolRoot, false);
            }

            _runningPlayers.Clear();
            _soundPlayerCount.Clear();
            _configId2PlayerId.Clear();
            _playerId2ConfigId.Clear();
            _currentCount = 0;
        }

        private bool TryGetSoundPlayer(long playerID, out SoundPlayer player)
        {
            player = null;
            for (int i = 0; i < _runningPlayers.Count; i++)
            {
                if (_runningPlayers[i].SoundPlayerId == playerID)
                {
                    player = _runningPlayers[i];
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 停掉实时播音效
        /// </summary>
        /// <param name="playerId"></param>
        public void StopSound(long playerId)
        {
            // Unknown ids are logged and ignored, so stopping the same id twice has no further
            // effect.
            if (!TryGetSoundPlayer(playerId, out var player))
            {
                Logger.LogError($"SoundManager.StopSound() => 移出SoundPlayer失败，id:{playerId}");
                return;
            }

            if (player.Def != null)
            {
                if (player.Def.Max != 0)
                {
                    if (_soundPlayerCount.ContainsKey(player.Def.ID))
                    {
                        _soundPlayerCount[player.Def.ID]--;
                        if (_soundPlayerCount[player.Def.ID] == 0)
                            _soundPlayerCount.Remove(player.Def.ID);
                    }
                }
            }

            if (_playerId2ConfigId.TryGetValue(playerId, out var config_id))
            {
                _playerId2ConfigId.Remove(playerId);
                if (_configId2PlayerId.TryGetValue(config_id, out var players))
                {
                    if (players.Contains(playerId))
                        players.Remove(playerId);
                }
            }

            // Background ids are removed from their set without touching _currentCount; any other
            // sound frees one slot of the global cap.
            if (!_backGroundPlayers.Remove(playerId)) _currentCount--;

            _runningPlayers.Remove(player);
            player.StopSound();
            _playerPool.Enqueue(player);
            player.Transform.SetParent(_soundPoolRoot, false);
        }

        public void Destroy()
        {
            if (_runningPlayers != null)
            {
                for (int i = 0; i < _runningPlayers.Count; i++)
                {
                    // Running and pooled players are disposed rather than returned to the pool.
                    _runningPlayers[i].Dispose();
                }

                _runningPlayers.Clear();
                _runningPlayers = null;
            }

            _configId2PlayerId?.Clear();
            _playerId2ConfigId?.Clear();
            _soundPlayerCount?.Clear();

            if (_playerPool == null) return;

            while (_playerPool.Count > 0)
            {
                SoundPlayer sop = _playerPool.Dequeue();
                sop.Dispose();
            }
        }
    }
}
