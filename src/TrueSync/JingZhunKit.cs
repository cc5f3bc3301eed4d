/*
 * Tracks a weapon's crosshair accuracy on a scale whose ceiling is m_BaseJz. Init binds a weapon
 * and picks hip or sight aim parameters; the first UpdateJz then loads the limits through OnAimEnd
 * and seeds the values. Every update derives shoot, move and jump components from the current
 * combined value and keeps the smallest as the new value. The event methods OnShoot,
 * OnMoveStart/Stop, OnJumpStart/Stop and OnAimStart/End record times and flags or swap limits, and
 * UpdateJz reads these on the following frame. The JingZhun getter lifts the stored value toward
 * the ceiling by the percentage set through SetJingZhunPer.
 */
using UnityEngine;

namespace TrueSync
{
    public class JingZhunKit
    {
        /// <summary>
        /// 准星值
        /// </summary>
        public float JingZhun
        {
            get
            {
                // m_nJingZhunPer is in hundredths of a percent: for example 60000 with a per value
                // of 5000 gives 60000 + 40000 * 0.5 = 80000, and 10000 always yields the full
                // ceiling.
                float result = _jingZhun + (m_BaseJz - _jingZhun) * m_nJingZhunPer / 10000f;
                if (result > m_BaseJz) result = m_BaseJz;
                return result;
            }
            set
            {
                _jingZhun = value;
            }
        }

        /// <summary>
        /// 最低准星值
        /// </summary>
        public float JingZhunMin
        {
            get { return _jingZhunMin; }
            set { _jingZhunMin = value; }
        }

        public JalveDex.DRCPNWeapon m_WXml = null;

        private bool shootDowning = false;

        private bool isMoving = false;
        private bool isJumping = false;

        public bool isAim = false;

        public JalveDex.AimParam m_pAimParam;

        /// <summary>
        /// Bonus toward the ceiling used only by the JingZhun getter, where 10000 means the full
        /// gap.
        /// </summary>
        private int m_nJingZhunPer = 0;

        private bool initd = false;

        private float _jingZhun;

        private float _jingZhunMin;

        private float m_fNormalFov = 36f;

        private float jz_Shoot_Max;      //射击最大精准度
        private float jz_Shoot_Min;      //射击最小精准度
        private float jz_Move_Min;  // 移动最小精准度
        private float Shoot_Accuracy;       //射击精准减小值


        // 单精准值
        private float jingZhun_Shoot;       //射击下降精准值
        private float jingZhun_Move;        //移动下降精准值
        private float jingZhun_Jump;        //跳劲下降精准值



        private float shootTimeValue;     //加上时间相关的值
        private float lastShootTime;
        private float shootDownTime;
        private float shootJzValue;

        private float moveTimeValue;     //加上时间相关的值
        private float lastMoveTime;
        private float moveJzValue;


        private float lastJumpTime;

        /// <summary>
        /// Read as pairs of a clip-count threshold followed by a percentage bonus on the per-shot
        /// step.
        /// </summary>
        private int[] m_szJingZhunRate = new int[0];

        /// <summary>
        /// Even index of the current pair in m_szJingZhunRate; it resets to 0 whenever a shot is
        /// not continuous.
        /// </summary>
        private int m_nJzRateIndex = 0;

        private float m_fAimFov;

        private int Shoot_Accuracy_Cease;

        private float moveDownDelta;

        private float jumpDownDelta;

        private readonly JalveDex.GamePlay gamePlay;

        public JingZhunKit(JalveDex.GamePlay gamePlay)
        {
            this.gamePlay = gamePlay;
        }

        public void Init(JalveDex.DRCPNWeapon weapon, int nAimType)
        {
            m_WXml = weapon;
            m_szJingZhunRate = m_WXml.m_szJingZhunRate;
            jz_Shoot_Max = 0;
            jz_Shoot_Min = 0;
            jz_Move_Min = 0;
            Shoot_Accuracy = 0;
            if (nAimType == 0)
                m_pAimParam = m_WXml.m_pLabianAimParam;
            else
                m_pAimParam = m_WXml.m_pSightAimParam;
            // Forces the next UpdateJz to reload limits for the new weapon.
            initd = false;
        }

        /// <summary>
        /// Ceiling of the accuracy scale; every component is clamped toward it, and it is the value
        /// the move and jump components hold while aiming.
        /// </summary>
        private int m_BaseJz = 100000;

        private void InitOnFirstUpdate()
        {
            // Without aim parameters initd stays false, so this is retried on every update.
            if (m_pAimParam == null) return;
            m_fAimFov = m_pAimParam.m_fFov;
            OnAimEnd();

            JingZhun = jz_Shoot_Max;
            // The overall minimum is the lowest of the shoot, move and jump floors.
            JingZhunMin = jz_Shoot_Min < jz_Move_Min ? jz_Shoot_Min : jz_Move_Min;
            JingZhunMin = JingZhunMin < m_WXml.Jump_Accuracy_Floor ? JingZhunMin : m_WXml.Jump_Accuracy_Floor;

            // Move_Accuracy_Decline is taken as milliseconds for the full drop: with a floor of
            // 40000 and a decline of 500, the rate is 60000 * 1000 / 500 = 120000 per second, so
            // the floor is reached in 0.5 s.
            moveDownDelta = (m_BaseJz - jz_Move_Min) * 1000f / m_WXml.Move_Accuracy_Decline;
            jumpDownDelta = (m_BaseJz - m_WXml.Jump_Accuracy_Floor) * 1000f / m_WXml.Jump_Accuracy_Decline;
            Shoot_Accuracy_Cease = m_WXml.Shoot_Accuracy_Cease;

            if (!initd)
            {
                lastShootTime = gamePlay.m_time;
                jingZhun_Shoot = JingZhun;
                jingZhun_Move = JingZhun;
                jingZhun_Jump = JingZhun;
                shootJzValue = jz_Shoot_Min;
                moveJzValue = m_BaseJz;
            }

            initd = true;
        }


        public void UpdateJz(bool isContinuous, int ContinuousClip)
        {
            if (m_WXml == null) return;

            if (!initd)
            {
                InitOnFirstUpdate();
            }

            //射击
            jingZhun_Shoot = GetJingZhun_Shoot(isContinuous, ContinuousClip);
            //移动
            if (isAim)
            {
                // While aiming, the move and jump components sit at the ceiling, so only the shoot
                // component can lower the result.
                jingZhun_Move = m_BaseJz;
                jingZhun_Jump = m_BaseJz;
            }
            else
            {
                jingZhun_Move = GetJingZhun_Move();
                jingZhun_Jump = GetJingZhun_Jump();
            }

            // The combined value is the lowest of the three components, and each component is
            // computed from this combined value on the next frame.
            _jingZhun = jingZhun_Shoot < jingZhun_Move ? jingZhun_Shoot : jingZhun_Move;
            _jingZhun = _jingZhun < jingZhun_Jump ? _jingZhun : jingZhun_Jump;
        }

        public void OnShoot()
        {
            if (m_WXml == null)
            {
                Debug.LogError("m_WXml is null");
                return;
            }
            lastShootTime = gamePlay.m_time;
            //记录当前的值
            shootJzValue = jingZhun_Shoot;
        }

        public void OnMoveStart()
        {
            lastMoveTime = gamePlay.m_time;
            // lastMoveTime is recorded even without a weapon, but the moving flag is set only when
            // one is bound.
            if(m_WXml == null)
                return;
            isMoving = true;
        }

        public void OnMoveStop()
        {
            isMoving = false;
        }

        public void OnJumpStart()
        {
            lastJumpTime = gamePlay.m_time;
            isJumping = true;
        }
        
        public void OnJumpStop()
        {
            isJumping = false;
        }

        public void OnAimStart()
        {
            isAim = true;
            // This simplifies to base - (base - floor) * aimFov / normalFov: with a floor of 40000
            // and an aim fov of 18 against 36, the move floor becomes 100000 - 60000 * 0.5 =
            // 70000.
            jz_Move_Min = m_BaseJz - m_WXml.Move_Accuracy_Floor - (m_BaseJz - m_WXml.Move_Accuracy_Floor) * (m_fAimFov / m_fNormalFov) + m_WXml.Move_Accuracy_Floor;

            // Index 1 is the aimed shot step and index 0 in OnAimEnd the unaimed one; a
            // one-element array gives 0 here.
            Shoot_Accuracy = m_WXml.m_szShoot_Accuracy.Length > 1 ? m_WXml.m_szShoot_Accuracy[1] : 0;
            jz_Shoot_Max = m_pAimParam.Aim_Shoot_Accuracy_Toplimit;
            jz_Shoot_Min = m_pAimParam.Aim_Shoot_Accuracy_Floor;
            Shoot_Accuracy_Cease = m_pAimParam.Aim_Shoot_Accuracy_Cease;

            // Keeps the current value inside the new shoot limits, so switching aim mode cannot
            // leave it outside the range.
            _jingZhun = System.Math.Clamp(_jingZhun, jz_Shoot_Min, jz_Shoot_Max);
        }

        public void OnAimEnd()
        {
            isAim = false;
            jz_Shoot_Max = m_WXml.Shoot_Accuracy_Toplimit;
            jz_Shoot_Min = m_WXml.Shoot_Accuracy_Floor;
            jz_Move_Min = m_WXml.Move_Accuracy_Floor;
            // Index 0 is the unaimed per-shot step; an empty array gives 0.
            Shoot_Accuracy = m_WXml.m_szShoot_Accuracy.Length != 0 ? m_WXml.m_szShoot_Accuracy[0] : 0;
            Shoot_Accuracy_Cease = m_WXml.Shoot_Accuracy_Cease;

            _jingZhun = System.Math.Clamp(_jingZhun, jz_Shoot_Min, jz_Shoot_Max);
        }

        private float GetJingZhun_Shoot(bool isContinuous, int ContinuousClip)
        {
            float result = _jingZhun;
            // Time since the last OnShoot on the game clock; inside Shoot_Accuracy_Floor_Time the
            // shot penalty applies, and after it the value recovers.
            float deltaTime = gamePlay.m_time - lastShootTime;

            if (!isContinuous)
            {
                m_nJzRateIndex = 0;
            }

            //从枪械的射击额外增加上面上去 

            if (deltaTime < m_WXml.Shoot_Accuracy_Floor_Time)  //连续射击
            {
                shootDowning = true;

                var shootJz = Shoot_Accuracy;
                if (isContinuous)
                {
                    if (m_nJzRateIndex < m_szJingZhunRate.Length)
                    {
                        // One pair is stepped per call. With the table {5, 20, 10, 50}, a clip of
                        // 3 keeps index 0 and adds 20% to the step, while a clip of 5 moves to
                        // index 2 and adds 50%.
                        if (ContinuousClip >= m_szJingZhunRate[m_nJzRateIndex])
                        {
                            m_nJzRateIndex += 2;
                        }
                        if (m_nJzRateIndex < m_szJingZhunRate.Length)
                        {
                            shootJz += (shootJz * m_szJingZhunRate[m_nJzRateIndex + 1] / 100);
                        }

                    }
                }

                result += shootJz;

                var tmp = jz_Shoot_Min;

                // When not aiming, moving and jumping each lower the shot floor by their own drop
                // from the ceiling: for example a shoot floor of 50000 while moving with a move
                // floor of 70000 gives 20000.
                if (!isAim)
                {
                    //更改为瞄准后 消除移动所增加的下限值
                    if (isMoving)
                        tmp -= (m_BaseJz - jz_Move_Min);
                    if (isJumping)
                        tmp -= (m_BaseJz - m_WXml.Jump_Accuracy_Floor);
                }
                result = System.Math.Max(result, tmp);
            }
            else   //当前射击时间已经过去 开始回准星
            {
                if (shootDowning)
                {
                    // Runs once on the first frame after the shooting window ends, recording where
                    // recovery starts.
                    shootJzValue = _jingZhun;
                    shootDowning = false;
                    shootDownTime = gamePlay.m_time;
                }

                //经过一次射击后 准星没有恢复到最大 都有可能进入恢复
                if (jingZhun_Shoot >= jz_Shoot_Max)
                {
                    // The previous frame's shoot value is checked, so the value that overshoots
                    // the maximum during recovery is pinned to the maximum on the next call.
                    result = jz_Shoot_Max;
                }
                else
                {
                    // Shoot_Accuracy_Cease is the time in milliseconds to cover the whole range
                    // from the shoot floor to the shoot maximum, scaled by the frame's delta time.
                    result += Time.deltaTime * (jz_Shoot_Max - jz_Shoot_Min) * 1000 / Shoot_Accuracy_Cease;
                }

            }

            return result;
        }

        private float GetJingZhun_Move()
        {
            float result = _jingZhun;
            if (isMoving)
            {
                // A linear drop at the rate precomputed in InitOnFirstUpdate, stopped at the move
                // floor.
                result -= moveDownDelta * Time.deltaTime;
                result = result < jz_Move_Min ? jz_Move_Min : result;
            }
            else
            {
                //准星恢复
                result += Time.deltaTime * (m_BaseJz - result) * 1000 / m_WXml.Move_Accuracy_Stopspeed;
                result = result > m_BaseJz ? m_BaseJz : result;
            }

            return result;
        }

        private float GetJingZhun_Jump()
        {
            float result = _jingZhun;
            if (isJumping)
            {
                // Same pattern as movement, using the jump floor and the jump decline rate.
                result -= jumpDownDelta * Time.deltaTime;
                result = result < m_WXml.Jump_Accuracy_Floor ? m_WXml.Jump_Accuracy_Floor : result;
            }
            else
            {
                //准星恢复
                result += Time.deltaTime * (m_BaseJz - result) * 1000 / m_WXml.Jump_Accuracy_Stopspeed;
                result = result > m_BaseJz ? m_BaseJz : result;
            }

            return result;
        }


        public void SetJingZhunPer(int nValue)
        {
            m_nJingZhunPer = nValue;
        }
    }
}
