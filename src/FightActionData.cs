/*
 * Data holder for one fight action: a target id, an action type and two parameter arrays, all set
 * by the constructor.
 */
using BehaviorDesigner.Runtime;

public class FightActionData
{
    public int m_nTagID;
    public int m_nActionType;
    public int[] m_szCfgParam;
    public int[][] m_szActionCallAttrParam;

    public FightActionData(int nTagID, int nActionType, int[] szActionParam, int[][] szActionCallAttrParam)
    {
        m_nTagID = nTagID;
        m_nActionType = nActionType;
        // Stores the caller's array reference, so later edits to that array show here.
        m_szCfgParam = szActionParam;
        m_szActionCallAttrParam = szActionCallAttrParam;
    }
}
