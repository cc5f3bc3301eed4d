/*
 * A damped spring that moves a Vector3 toward RestValue, run once per frame or fixed step by a
 * Scheduler event that Initialize registers. Each Tick raises a fade-in cap that scales applied
 * forces, takes one frame from the soft-force queue, and then calls Calculate, which pulls toward
 * rest, damps, clamps, moves and snaps to rest when close. Initialize has to run, in play mode,
 * before Reset, Stop(true) or a multi-frame AddForce, because these use the queue array it
 * allocates. Destroy cancels the scheduled event and drops the queue.
 */
using System;
using UnityEngine;

namespace JalveDex
{
    [Serializable]
    public class Spring
    {
        [Tooltip("弹簧刚度-或机械强度-决定弹簧速度表现得有多松散或刚性。")]
        [SerializeField, Range(0f, 1f)]
        protected float m_Stiffness = 0.2f;

        [Tooltip("阻尼会使弹簧速度在接近其静止状态时磨损。")]
        [SerializeField, Range(0f, 1f)]
        protected float m_Damping = 0.25f;

        [Tooltip("速度完全发挥作用所花费的时间。")]
        [SerializeField]
        protected float m_VelocityFadeInLength = 1f;

        [Tooltip("软力可以散布的最大帧数。")]
        [SerializeField]
        protected int m_MaxSoftForceFrames = 120;

        [Tooltip("速度的最小值。")]
        [SerializeField]
        protected float m_MinVelocity = 0.00001f;

        [Tooltip("速度的最大值。")]
        [SerializeField]
        protected float m_MaxVelocity = 10000f;

        [Tooltip("弹簧的最小值。")]
        [SerializeField]
        protected Vector3 m_MinValue = new Vector3(-10000, -10000, -10000);

        [Tooltip("弹簧的最大值。")]
        [SerializeField]
        protected Vector3 m_MaxValue = new Vector3(10000, 10000, 10000);

        public float Stiffness
        {
            get { return m_Stiffness; }
            set { m_Stiffness = value; }
        }
        public float Damping
        {
            get { return m_Damping; }
            set { m_Damping = value; }
        }
        public float VelocityFadeInLength
        {
            get { return m_VelocityFadeInLength; }
            set { m_VelocityFadeInLength = value; }
        }
        public int MaxSoftForceFrames
        {
            get { return m_MaxSoftForceFrames; }
            set
            {
                m_MaxSoftForceFrames = value;
                // Before Initialize the array is null and only the length field changes;
                // afterwards Array.Resize keeps queued forces up to the new length.
                if (m_SoftForceFrames != null) Array.Resize(ref m_SoftForceFrames, value);
            }
        }
        public float MinVelocity
        {
            get { return m_MinVelocity; }
            set { m_MinVelocity = value; }
        }
        public float MaxVelocity
        {
            get { return m_MaxVelocity; }
            set { m_MaxVelocity = value; }
        }
        public Vector3 MinValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; }
        }
        public Vector3 MaxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; }
        }
        public Vector3 Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
        public Vector3 Velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }
        public Vector3 RestValue
        {
            get { return m_RestValue; }
            set
            {
                // Clearing the resting flag lets the next Calculate move toward the new rest
                // value.
                m_Resting = false;
                if (m_RotationalSpring)
                {
                    m_RestValue.x = MathUtility.ClampInnerAngle(value.x);
                    m_RestValue.y = MathUtility.ClampInnerAngle(value.y);
                    m_RestValue.z = MathUtility.ClampInnerAngle(value.z);
                }
                else
                {
                    m_RestValue = value;
                }
            }
        }
        /// <summary>
        /// Scales each movement step and shortens the fade-in; zero makes Tick skip entirely.
        /// </summary>
        public float TimeScale { set { m_TimeScale = value; } }

        private Vector3 m_Value;
        private Vector3 m_Velocity;
        private Vector3 m_RestValue;

        private bool m_RotationalSpring;
        /// <summary>
        /// Starts at 0, so any force added before the first Tick raises this cap is scaled to
        /// nothing.
        /// </summary>
        private float m_VelocityFadeInCap;
        private float m_VelocityFadeInEndTime;
        /// <summary>
        /// Queue of forces for upcoming ticks, with index 0 applied on the next one.
        /// </summary>
        private Vector3[] m_SoftForceFrames;
        private bool m_Resting;
        private ScheduledEventBase m_ScheduledEvent;

        private float m_TimeScale = 1;

        public Spring() { }
        public Spring(float stiffness, float damping)
        {
            m_Stiffness = stiffness;
            m_Damping = damping;
        }

        /// <summary>
        /// 初始化弹簧系统。
        /// </summary>
        /// <param name="rotationalSpring">是弹簧旋转时设置为true。</param>
        /// <param name="fixedUpdate">火:该弹簧需要使用固定更新()吗?</param>
        public void Initialize(bool rotationalSpring, bool fixedUpdate)
        {
            if (!Application.isPlaying) return;

            // A second call is ignored, so rotationalSpring and fixedUpdate only take effect on
            // the first call.
            if (m_ScheduledEvent != null) return;
            // Sized here; the MaxSoftForceFrames setter resizes this array afterwards.
            m_SoftForceFrames = new Vector3[m_MaxSoftForceFrames];

            // Registers Tick to run on fixed updates when fixedUpdate is true and on regular
            // updates otherwise; the returned event is the handle that Destroy cancels.
            m_ScheduledEvent = fixedUpdate ? Scheduler.ScheduleFixed(-1f, this.Tick) : Scheduler.Schedule(-1f, this.Tick);
            m_VelocityFadeInEndTime = Time.time + m_VelocityFadeInLength;
            m_Resting = false;
            m_RotationalSpring = rotationalSpring;
            if (m_RotationalSpring)
            {
                m_RestValue.x = MathUtility.ClampInnerAngle(m_RestValue.x);
                m_RestValue.y = MathUtility.ClampInnerAngle(m_RestValue.y);
                m_RestValue.z = MathUtility.ClampInnerAngle(m_RestValue.z);
            }
            // Snaps the value to rest and clears velocity and the new queue, so the spring starts
            // out resting.
            Reset();
        }

        private void Tick()
        {
            // Returning here also leaves queued soft forces in place while either time scale is
            // zero.
            if (Time.timeScale == 0 || m_TimeScale == 0) return;

            // Once the cap reaches 1, this branch is never entered again.
            if (m_VelocityFadeInCap != 1)
            {
                if (m_VelocityFadeInEndTime > Time.time)
                {
                    // Example: with a length of 1 and a TimeScale of 1, 0.25 s after Initialize
                    // the cap is 1 - 0.75 / 1 = 0.25.
                    m_VelocityFadeInCap = Mathf.Clamp01(1 - (m_VelocityFadeInEndTime - Time.time) / (m_VelocityFadeInLength / m_TimeScale));
                }
                else
                {
                    m_VelocityFadeInCap = 1;
                }
            }

            // Applies the head of the queue and shifts the later entries forward one slot, with
            // the last slot zeroed; shifting stops at the first zero slot.
            if (m_SoftForceFrames[0] != Vector3.zero)
            {
                AddForceInternal(m_SoftForceFrames[0]);

                for (int i = 0; i < m_MaxSoftForceFrames; ++i)
                {
                    m_SoftForceFrames[i] = i < m_MaxSoftForceFrames - 1 ? m_SoftForceFrames[i + 1] : Vector3.zero;
                    if (m_SoftForceFrames[i] == Vector3.zero) break;
                }
            }

            Calculate();
        }

        /// <summary>
        /// 计算弹簧的速度和值。
        /// </summary>
        private void Calculate()
        {
            if (m_Resting) return;

            // Example on one axis: rest 0, value 10, velocity 0, stiffness 0.2 and damping 0.25
            // give velocity -8, then -2, and Move brings the value to 8.
            m_Velocity += (m_RestValue - m_Value) * (1 - m_Stiffness);
            m_Velocity *= m_Damping;
            m_Velocity = Vector3.ClampMagnitude(m_Velocity, m_MaxVelocity);

            Move();

            // Within MinVelocity of rest, Reset snaps the value there and clears velocity and
            // queued soft forces.
            if ((m_RestValue - m_Value).sqrMagnitude <= m_MinVelocity * m_MinVelocity)
            {
                Reset();
            }
        }

        /// <summary>
        /// 操纵依赖于速度的弹簧值。
        /// </summary>
        private void Move()
        {
            // The step is scaled by both the spring's TimeScale and Unity's Time.timeScale, and
            // then each axis is clamped to MinValue..MaxValue.
            m_Value += m_Velocity * m_TimeScale * Time.timeScale;

            m_Value.x = Mathf.Clamp(m_Value.x, m_MinValue.x, m_MaxValue.x);
            m_Value.y = Mathf.Clamp(m_Value.y, m_MinValue.y, m_MaxValue.y);
            m_Value.z = Mathf.Clamp(m_Value.z, m_MinValue.z, m_MaxValue.z);
        }

        /// <summary>
        /// 向弹簧增加一个力，以沿任何方向产生脉冲。
        /// </summary>
        /// <param name="force">施加到弹簧上的力。</param>
        public void AddForce(Vector3 force) { AddForce(force, 1); }

        /// <summary>
        /// 在几帧后向弹簧添加力。
        /// </summary>
        /// <param name="force">施加到弹簧上的力。</param>
        /// <param name="frames">要施加力的帧数。</param>
        public void AddForce(Vector3 force, int frames)
        {
            // A frames value of 1 or less applies the whole force at once.
            if (frames > 1)
            {
                AddSoftForce(force, frames);
                return;
            }
            AddForceInternal(force);
        }

        private void AddForceInternal(Vector3 force)
        {
            force *= m_VelocityFadeInCap;
            m_Velocity += force;
            m_Velocity = Vector3.ClampMagnitude(m_Velocity, m_MaxVelocity);
            if (m_RotationalSpring)
            {
                m_Velocity.x = MathUtility.ClampInnerAngle(m_Velocity.x);
                m_Velocity.y = MathUtility.ClampInnerAngle(m_Velocity.y);
                m_Velocity.z = MathUtility.ClampInnerAngle(m_Velocity.z);
            }
            // The spring counts as resting only when velocity is tiny and the value sits exactly
            // at rest; otherwise Calculate keeps running.
            m_Resting = m_Velocity.sqrMagnitude <= m_MinVelocity * m_MinVelocity && m_Value == m_RestValue;
        }

        /// <summary>
        /// 帧间添加一点压力。
        /// </summary>
        /// <param name="force">施加到弹簧上的力。</param>
        /// <param name="frames">要施加力的帧数。</param>
        private void AddSoftForce(Vector3 force, float frames)
        {
            // Example: force (6,0,0) over 3 frames applies 2 now and adds 2 to slots 0 and 1, so
            // the force arrives over this call and the next two ticks, and overlapping soft forces
            // add up.
            frames = Mathf.Clamp(frames, 1, m_MaxSoftForceFrames);
            AddForceInternal(force / frames);
            for (int i = 0; i < Mathf.RoundToInt(frames) - 1; ++i)
            {
                m_SoftForceFrames[i] += force / frames;
            }
        }

        /// <summary>
        /// 重置弹簧。
        /// </summary>
        public void Reset()
        {
            m_Value = m_RestValue;
            m_Resting = true;

            // Also zeroes the whole soft-force queue, which needs the array allocated by
            // Initialize.
            Stop(true);
        }

        /// <summary>
        /// 停止弹簧的移动。
        /// </summary>
        /// <param name="includeSoftForce">火: stop应该还包括软力吗?</param>
        public void Stop(bool includeSoftForce)
        {
            m_Velocity = Vector3.zero;
            if (includeSoftForce)
            {
                for (int i = 0; i < m_SoftForceFrames.Length; ++i)
                {
                    m_SoftForceFrames[i] = Vector3.zero;
                }
            }
        }
        /// <summary>
        /// 销毁弹簧。
        /// </summary>
        public void Destroy()
        {
            // Cancels only once, so a later call such as the one from the finalizer skips the
            // cancel.
            if (m_ScheduledEvent != null)
            {
                Scheduler.Cancel(m_ScheduledEvent);
                m_ScheduledEvent = null;
            }
            m_SoftForceFrames = null;
        }

        ~Spring()
        {
            // Runs Destroy when the object is collected, cancelling the scheduled Tick if it is
            // still registered.
            Destroy();
        }
    }
}
