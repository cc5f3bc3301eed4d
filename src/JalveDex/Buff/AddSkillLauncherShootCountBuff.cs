/*
 * Adds shot counts to a partner's shootTimes entry, keyed by launcher id and source unique id, and
 * removes exactly the amount it added. Each OnBuffEffect first reverses this instance's previous
 * contribution. It then validates and resolves parameters in TryGetConfig, adds the result, and
 * records the launcher id, source id and amount in fields. OnBuffDelete and the reapply path both
 * subtract through RemoveAppliedValue, which reads only those recorded fields and zeroes them once
 * it is done.
 */
using System;
using GHGameKit;

namespace JalveDex.Buff
{
    public class AddSkillLauncherShootCountBuff : BuffInfo
    {
        /// <summary>
        /// A zero amount or a zero launcher id marks the instance as having nothing applied.
        /// </summary>
        private int m_nAppliedValue;
        private int m_nLauncherId;
        private int m_nSourceUniqueID;

        public override void OnBuffEffect()
        {
            // Reversing before adding keeps reapplication idempotent. A value of 3 applied twice
            // leaves 3 in shootTimes, not 6.
            RemoveAppliedValue();

            if (!TryGetConfig(out var data, out var launcherId, out var value))
                return;

            // Zero or negative amounts are ignored, and because the fields were just cleared, a
            // later delete subtracts nothing.
            if (value <= 0)
                return;

            WeaponBuffKey key = new WeaponBuffKey(launcherId, sourceUniqueID);
            data.shootTimes.TryGetValue(key, out int curValue);
            data.shootTimes[key] = value + curValue;
            m_nLauncherId = launcherId;
            // The key for removal is rebuilt from this stored source id, not from the live
            // sourceUniqueID.
            m_nSourceUniqueID = sourceUniqueID;
            m_nAppliedValue = value;
        }

        public override void OnBuffDelete()
        {
            RemoveAppliedValue();
        }

        private void RemoveAppliedValue()
        {
            // This guard makes a second delete, or a delete with no prior application, a no-op.
            if (m_nLauncherId <= 0 || m_nAppliedValue <= 0)
                return;

            var data = m_pTargetData as PartnerData;
            if (data == null)
            {
                GHLog.Error($"AddSkillLauncherShootCountBuff target is not Partner. buffId={m_pData?.m_nBuffID ?? 0}");
                // The record is cleared even when the target cannot be adjusted, so later calls
                // return early.
                m_nAppliedValue = 0;
                m_nLauncherId = 0;
                m_nSourceUniqueID = 0;
                return;
            }

            WeaponBuffKey key = new WeaponBuffKey(m_nLauncherId, m_nSourceUniqueID);
            data.shootTimes.TryGetValue(key, out int curValue);
            // For example, an entry of 7 with 3 applied leaves 4. An entry of 3 with 3 applied, or
            // an entry missing and read as 0, removes the key.
            int nextValue = curValue - m_nAppliedValue;
            if (nextValue > 0)
                data.shootTimes[key] = nextValue;
            else
                data.shootTimes.Remove(key);

            m_nAppliedValue = 0;
            m_nLauncherId = 0;
            m_nSourceUniqueID = 0;
        }

        private bool TryGetConfig(out PartnerData data, out int launcherId, out int value)
        {
            data = null;
            launcherId = 0;
            value = 0;

            if (m_pData?.m_szBuffParameters == null || m_pData.m_szBuffParameters.Length < 2)
            {
                GHLog.Error("AddSkillLauncherShootCountBuff config invalid.");
                return false;
            }

            var partnerData = m_pTargetData as PartnerData;
            if (partnerData == null)
            {
                GHLog.Error($"AddSkillLauncherShootCountBuff target is not Partner. buffId={m_pData.m_nBuffID}");
                return false;
            }

            // Launcher ids must be positive. Zero is reserved by RemoveAppliedValue to mean
            // nothing applied.
            launcherId = m_pData.m_szBuffParameters[0];
            if (launcherId <= 0)
            {
                GHLog.Error($"AddSkillLauncherShootCountBuff launcherId invalid. buffId={m_pData.m_nBuffID}, launcherId={launcherId}");
                return false;
            }

            int rawValue = m_pData.m_szBuffParameters[1];
            // The raw parameter is first tried as an expression evaluated for the target, and the
            // result is truncated toward zero.
            if (ExpressionHelper.TryGetExpression(rawValue, out double val, m_pTargetData))
            {
                value = (int)val;
            }
            else
            {
                // Otherwise the raw number is used as-is, but only within -10000..10000. The long
                // cast avoids overflow when taking the absolute value of int.MinValue.
                if (Math.Abs((long)rawValue) > 10000)
                {
                    GHLog.Error($"AddSkillLauncherShootCountBuff expression not found. buffId={m_pData.m_nBuffID}, value={rawValue}");
                    return false;
                }

                value = rawValue;
            }

            data = partnerData;
            return true;
        }
    }
}
