/*
 * Holds a damage amount and whether it was critical. Instances come from a lazily created static
 * queue when it has one and are created otherwise. Dispose clears and drops the queue, and the
 * next request builds a new one.
 */
using System.Collections;
using System.Collections.Generic;

namespace GameHotfix.Game
{
    public class DamageReport
    {
        public int Damage { get; private set; }
        public bool IsCritical { get; private set; }

        private static Queue<DamageReport> _reportPool;

        public static DamageReport GetDamageReport(int damage, bool isCritical = false)
        {
            var report = GetDamageReport();
            report.SetData(damage, isCritical);
            return report;
        }
        
        /// <summary>
        /// Reports from this overload keep whatever data they last held, or 0 and false when newly
        /// made.
        /// </summary>
        public static DamageReport GetDamageReport()
        {
            if(_reportPool == null) _reportPool = new Queue<DamageReport>();
            var report = _reportPool.Count == 0 ? new DamageReport() : _reportPool.Dequeue();
            return report;
        }

        public void SetData(int damage, bool isCritical)
        {
            Damage = damage;
            IsCritical = isCritical;
        }

        public static void CollectReport(DamageReport report)
        {

        }

        public static void Dispose()
        {
            _reportPool?.Clear();
            _reportPool = null;
        }
    }
}
