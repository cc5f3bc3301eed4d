using System;
using UnityEngine;

namespace Tetris
{
    /// <summary>
    /// A button that acts when pressed and, while held, again after a first delay at a steady
    /// rate; its key does the same.
    /// </summary>
    public class TetrisPress : ViewBase
    {
        public static float firstDelay = 0.3f;
        public static float repeatDelay = 0.05f;

        Action onPress;
        KeyCode key;
        bool isPress;
        float nextTime;

        public TetrisPress(Action onPress, KeyCode key)
        {
            this.onPress = onPress;
            this.key = key;
        }

        public override void OnInit(bool isFirst)
        {
            if (isFirst)
            {
                view.onTouchBegin.Add(OnPress);
                view.onTouchEnd.Add(ClearPress);
            }
        }

        public override void SetListener()
        {
            AddEventListener(GEvent.UPDATE, OnUpdate);
        }

        void OnPress()
        {
            isPress = true;
            DelayTime();
            onPress();
        }

        void OnUpdate()
        {
            if (Input.GetKeyDown(key))
            {
                OnPress();
            }
            if (Input.GetKeyUp(key))
            {
                ClearPress();
            }
            if (isPress && Time.time >= nextTime)
            {
                nextTime = Time.time + repeatDelay;
                onPress();
            }
        }

        /// <summary>
        /// Puts the next repeat a first delay away.
        /// </summary>
        public void DelayTime()
        {
            nextTime = Time.time + firstDelay;
        }

        public void ClearPress()
        {
            isPress = false;
        }
    }
}
