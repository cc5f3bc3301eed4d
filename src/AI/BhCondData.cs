using JalveDex;

/// <summary>
/// One condition of an AI behaviour: in battle, cooled down, target distance, or time since the fight began, each
/// compared with m_fValue by m_nOperator.
/// </summary>
public class BhCondData
{
    public BehaviorCondType m_nType;
    public OperatorType m_nOperator;
    public float m_fValue;
    /// <summary>
    /// When the behaviour last ran (for the cd condition).
    /// </summary>
    public float m_fLastTime = float.NegativeInfinity;

    public BhCondData(BehaviorCondType nType, OperatorType nOperator, float fValue)
    {
        m_nType = nType;
        m_nOperator = nOperator;
        m_fValue = fValue;
    }

    public BhCondData Clone()
    {
        return new BhCondData(m_nType, m_nOperator, m_fValue);
    }
}
