/*
 * Wraps one pooled AudioSource. PlaySound loads the clip by name asynchronously, applies loop and
 * volume (0 when game sound is off), and starts the clip at once or after a frame-timer delay.
 * Once started, a non-looping player that has stopped playing asks SoundManager to stop it by its
 * id, which returns the player to the pool. StopSound cancels any pending delay and resets the
 * source so the player can be reused.
 */
using System;
using GameHotfix.Framework;
using GameInit.Framework;
using UnityEngine;
using Logger = GameInit.Framework.Logger;

namespace GameHotfix.Game
{
    public class SoundPlayer : UpdateBase
    {
        private AudioSource _source;
        public string SoundName { get; private set; }

        private bool _isLoop;
        public long SoundPlayerId;

        public Transform Transform { get; }

        public SoundVolDef Def;
        /// <summary>
        /// Key of the pending delay timer; 0 means none.
        /// </summary>
        private uint _delayTimerKey;

        public SoundPlayer(AudioSource source)
        {
            _source = source;
            Transform = _source.transform;
        }

        //播放（这里需要异步）
        public async void PlaySound(string name, bool blLoop, float vol = 1f, float delayTime = 0f)
        {
            SoundName = name;
            // Stops the previous clip at once, so nothing plays while the new one loads.
            if (_source.isPlaying) _source.Stop();
            _isLoop = blLoop;
            _source.gameObject.name = "s_" + name;
            string path = ResPathUtils.GetSoundPath(name);
            AudioClip clip = await ResourceManager.LoadAssetAsync<AudioClip>(path);
            // A clip that arrives after Dispose has nulled _source, or while the object is
            // inactive in the hierarchy, is not played.
            if (_source == null || _source.gameObject == null || !_source.gameObject.activeInHierarchy) return;

            // A failed load is logged but still assigned, which leaves the source with no clip.
            if (clip == null)
                Logger.LogError("SoundPlayer.PlaySound() => 加载音频文件失败，name:" + name);
            _source.clip = clip;
            _source.loop = blLoop;
            _source.volume = LocalDataManager.SettingData.IsOpenGameSound ? vol : 0;

            // A non-zero delay starts playback from a timer instead.
            if (!Vector3MathUtils.IsZero(delayTime))
            {
                StartDelay(delayTime);
                return;
            }

            OnInitialize();
            _source.Play();
        }

        private void RemoveDelayTimer()
        {
            if (_delayTimerKey != 0)
            {
                FrameTimerHeap.DelTimer(_delayTimerKey);
                _delayTimerKey = 0;
            }
        }

        private void StartDelay(float delay)
        {
            RemoveDelayTimer();
            // The timer takes milliseconds, so a 0.5 second delay becomes 500. Calling
            // RemoveDelayTimer first replaces any earlier pending delay.
            _delayTimerKey = FrameTimerHeap.AddTimer((uint)(delay * 1000), 0, () =>
            {
                RemoveDelayTimer();
                OnInitialize();
                _source.Play();
            });
        }

        protected override void OnUpdate(float deltaTime)
        {
            // Nothing is checked before playback starts or for looping sounds, so a player still
            // loading or waiting out its delay is not stopped early.
            if (!_isInitialed || _isLoop)
                return;
            if (!_source.isPlaying)
                GameHotfix.Framework.Singleton<SoundManager>.Instance.StopSound(SoundPlayerId); //自动停止
        }

        public void StopSound()
        {
            RemoveDelayTimer();
            _source.Stop();
            _source.clip = null;
            _source.loop = false;
            _isLoop = false;
            // Clearing _isInitialed makes OnUpdate idle until the next start.
            _isInitialed = false;
        }

        public void SetVolume(float value)
        {
            if (_source != null)
                _source.volume = value;
        }

        protected override void OnDispose()
        {
            _source = null;
            RemoveDelayTimer();
            base.OnDispose();
        }
    }
}
