// Stands in for the Unity engine's WaitForSeconds: a coroutine resumes once this much scaled game time has passed.
namespace UnityEngine
{
    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
