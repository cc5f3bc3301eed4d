/*
 * Adds extra shot counts to a partner's shootExtraTimes entry for one launcher and source, and
 * records exactly what it added so it can take that back later. OnBuffEffect first undoes any
 * earlier application through RemoveAppliedValue. It then validates parameters through
 * TryGetConfig, adds the value, and stores the launcher id, source id and amount in the three
 * fields. OnBuffDelete also calls RemoveAppliedValue, which builds its key from those stored
 * fields rather than from the parameters, and clears them afterwards.
 */
using System;
using GHGameKit;

namespace JalveDex.Buff
{
    public class AddSkillLauncherExtraShootCountBuff : BuffInfo
    {
        /// <summary>
        /// Amount this instance added. Zero, together with a zero launcher id, means there is
        /// nothing to undo.
        /// </summary>
        private int m_nAppliedValue;
        private int m_nLauncherId;
        private int m_nSourceUniqueID;

        public override void OnBuffEffect()
        {
            // Undoing first stops a repeated OnBuffEffect from stacking. With a value of 2 applied
            // twice, the entry goes 2, then is removed, then is 2 again rather than 4.
            RemoveAppliedValue();

            if (!TryGetConfig(out var data, out var launcherId, out var value))
                return;

            // A non-positive value adds nothing and leaves the fields cleared, so a later delete
            // returns early.
            if (value <= 0)
                return;

            WeaponBuffKey key = new WeaponBuffKey(launcherId, sourceUniqueID);
            data.shootExtraTimes.TryGetValue(key, out int curValue);
            data.shootExtraTimes[key] = value + curValue;
            m_nLauncherId = launcherId;
            // Removal keys on this stored source id, not on whatever sourceUniqueID holds at
            // deletion time.
            m_nSourceUniqueID = sourceUniqueID;
            m_nAppliedValue = value;
        }

        public override void OnBuffDelete()
        {
            RemoveAppliedValue();
        }

        private void RemoveAppliedValue()
        {
            // Returns early when nothing was applied, including on a second delete, because the
            // fields are zeroed after each removal.
            if (m_nLauncherId <= 0 || m_nAppliedValue <= 0)
                return;

            var data = m_pTargetData as PartnerData;
            if (data == null)
            {
                GHLog.Error($"AddSkillLauncherExtraShootCountBuff target is not Partner. buffId={m_pData?.m_nBuffID ?? 0}");
                // The fields are cleared even though nothing could be subtracted, so a later call
                // does not try again.
                m_nAppliedValue = 0;
                m_nLauncherId = 0;
                m_nSourceUniqueID = 0;
                return;
            }

            WeaponBuffKey key = new WeaponBuffKey(m_nLauncherId, m_nSourceUniqueID);
            data.shootExtraTimes.TryGetValue(key, out int curValue);
            // For example, an entry of 5 with 2 applied leaves 3. An entry of 2 with 2 applied
            // drops the key.
            int nextValue = curValue - m_nAppliedValue;
            if (nextValue > 0)
                data.shootExtraTimes[key] = nextValue;
            else
                data.shootExtraTimes.Remove(key);

            m_nAppliedValue = 0;
            m_nLauncherId = 0;
            m_nSourceUniqueID = 0;
        }

        private bool TryGetConfig(out PartnerData data, out int launcherId, out int value)
        {
            data = null;
            launcherId = 0;
            value = 0;

            // At least two parameters are required: the launcher id at index 0 and the raw amount
            // at index 1.
            if (m_pData?.m_szBuffParameters == null || m_pData.m_szBuffParameters.Length < 2)
            {
                GHLog.Error("AddSkillLauncherExtraShootCountBuff config invalid.");
                return false;
            }

            var partnerData = m_pTargetData as PartnerData;
            if (partnerData == null)
            {
                GHLog.Error($"AddSkillLauncherExtraShootCountBuff target is not Partner. buffId={m_pData.m_nBuffID}");
                return false;
            }

            launcherId = m_pData.m_szBuffParameters[0];
            if (launcherId <= 0)
            {
                GHLog.Error($"AddSkillLauncherExtraShootCountBuff launcherId invalid. buffId={m_pData.m_nBuffID}, launcherId={launcherId}");
                return false;
            }

            int rawValue = m_pData.m_szBuffParameters[1];
            // Parameter 1 is first resolved as an expression against the target. The double result
            // is truncated to int, so 2.7 becomes 2.
            if (ExpressionHelper.TryGetExpression(rawValue, out double val, m_pTargetData))
            {
                value = (int)val;
            }
            else
            {
                // A value with no expression behind it is taken literally only when its magnitude
                // is at most 10000. The long cast keeps Math.Abs from overflowing on int.MinValue.
                if (Math.Abs((long)rawValue) > 10000)
                {
                    GHLog.Error($"AddSkillLauncherExtraShootCountBuff expression not found. buffId={m_pData.m_nBuffID}, value={rawValue}");
                    return false;
                }

                value = rawValue;
            }

            data = partnerData;
            return true;
        }
    }
}
