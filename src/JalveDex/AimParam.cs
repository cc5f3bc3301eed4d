using System;

namespace JalveDex
{
    /// <summary>
    /// A weapon's accuracy while aiming: the field of view and the shooting accuracy bounds.
    /// </summary>
    [Serializable]
    public class AimParam
    {
        public float m_fFov = 0f;
        public int Aim_Shoot_Accuracy_Toplimit = 0;
        public int Aim_Shoot_Accuracy_Floor = 0;
        public int Aim_Shoot_Accuracy_Cease = 0;
    }
}
