/*
 * Connects the game to the engine lifecycle. Awake sets up the sound and stage managers, Start
 * enters the initial stage, and each Update passes the frame's delta time to the stage manager and
 * then to the sound manager. OnDestroy tears both managers down, and quitting reports a logout to
 * analytics after the base handling.
 */
using GameHotfix.Framework;
using GameInit.Framework;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GameHotfix.Game
{
    public class HotfixEntry : HotfixBaseEntry
    {

        public override void Awake()
        {
            Singleton<SoundManager>.Instance.Init();
            Singleton<StageManager>.Instance.Init();
        }

        public override void Start()
        {
            Singleton<StageManager>.Instance.EnterStage(StageType.InitStage);
        }

        private float _deltaTime;

        public override void Update()
        {
            _deltaTime = Time.deltaTime;

            Singleton<StageManager>.Instance.Update(_deltaTime);
            Singleton<SoundManager>.Instance.Update(_deltaTime);


            // Pressing A casts the skill set on SkillTest, if one is set, at a random x between -5
            // and 5, with the level raised to at least 1.
            if (Input.GetKeyUp(KeyCode.A))
            {
                if (SkillTest.Instance.SkillId != 0)
                {
                    var rx = UnityEngine.Random.Range(-5f, 5f);
                    var level = Mathf.Max(SkillTest.Instance.SkillLevel, 1);
                    Singleton<SkillActionMgr>.Instance.CastSkill(SkillTest.Instance.SkillId, new Vector3(rx, 0, 0), null, level);
                }
            }

            // Pressing D applies a 100000-point damage report to the hero.
            if (Input.GetKeyDown(KeyCode.D))
            {
                DamageReport damageReport = new DamageReport();
                damageReport.SetData(100000, false);
                Singleton<BattleManager>.Instance.Hero.DoDamage(damageReport);
            }
          
        }

        private uint _timerKey = 0;
        private int _cdTime = 5;

        public override void OnDestroy()
        {
            Singleton<SoundManager>.Instance.Destroy();
            Singleton<StageManager>.Instance.Destroy();
        }
        public override void OnApplicationPause(bool focus)
        {
            base.OnApplicationPause(focus);
        }

        public override void OnApplicationQuit()
        {
            base.OnApplicationQuit();
            AnalyticsModel.Instance.TrackLogout();
        }
    }
}
