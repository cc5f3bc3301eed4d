/// <summary>Where a word came from: m_mFormType 1 is a weapon, m_FromUiD then its unique id.</summary>
public class RougeComParmData
{
    public int m_mFormType;
    public int m_FromUiD;
}
