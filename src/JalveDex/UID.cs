/*
 * Hands out nonzero uint handles from an atomic process-wide counter, skipping zero when the
 * counter wraps.
 */
using System.Threading;

namespace JalveDex
{
    public static class UID
    {
        private static int m_nId;
        
        public static uint NextId()
        {
            uint handleId;
            do
            {
                handleId = (uint)Interlocked.Increment(ref m_nId);
            } while (handleId == 0);

            return handleId;
        }
    }
}
