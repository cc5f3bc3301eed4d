using System;
using System.Collections.Generic;

namespace JalveDex
{
    /// <summary>
    /// Config values that name an expression instead of a number: an expression id resolves to a value worked out
    /// on a target (and the event that triggered it). Ids nobody registered are plain numbers (false).
    /// </summary>
    public static class ExpressionHelper
    {
        public static readonly Dictionary<int, Func<TargetableObjectData, object, double>> m_szExpression = new();

        public static bool TryGetExpression(int nID, out double value, TargetableObjectData data, object eventParam = null)
        {
            if (m_szExpression.TryGetValue(nID, out var expr))
            {
                value = expr(data, eventParam);
                return true;
            }

            value = 0;
            return false;
        }
    }
}
