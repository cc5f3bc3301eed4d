/*
 * Turns the jagged int array of extra parameters into hook settings. Row 0 holds the maximum
 * distance, outward speed, return speed and sphere radius. Row 1 is the tag buff list and row 2
 * starts with the animation id. Optional row 3 gives the box size and optional row 4 the sound
 * list.
 */
using UnityEngine;
using JalveDex;

public class LianGouData : ObjectEntityData
{
    public LianGouData(int entityId, int typeId) : base(entityId, typeId)
    {
    }

    public override ObjectEntityType nType => ObjectEntityType.LianGou;
    public float m_fMaxDis;
    public float m_fSpeed;
    public float m_fBackSpeed;
    int[][] m_szExtraParam;
    public int[] m_szTagBuff;
    /// <summary>
    /// Starts empty, so readers get a non-null array when row 4 is absent.
    /// </summary>
    public int[] m_szSound = new int[0];

    public int m_nAniID;
    public float m_fSphereRadius;

    public Vector3 m_VBox;
    public override void SetExtraParam(object pExtraParam)
    {
        base.SetExtraParam(pExtraParam);

        m_szExtraParam = pExtraParam as int[][];

        // Values are stored in hundredths, so 1500 becomes 15.0.
        m_fMaxDis = m_szExtraParam[0][0] * 0.01f;
        m_fSpeed = m_szExtraParam[0][1] * 0.01f;
        m_fBackSpeed = m_szExtraParam[0][2] * 0.01f;
        m_fSphereRadius = m_szExtraParam[0][3] * 0.01f;

        m_szTagBuff = m_szExtraParam[1];
        m_nAniID = m_szExtraParam[2][0];

        if (m_szExtraParam.Length > 3)
        {
            // Box size in hundredths per axis. Without a fourth row it defaults to (1, 0.2, 0.5).
            m_VBox = new Vector3(m_szExtraParam[3][0] * 0.01f, m_szExtraParam[3][1] * 0.01f, m_szExtraParam[3][2] * 0.01f);
        }
        else
            m_VBox = new Vector3(1f,0.2f,0.5f);

        if (m_szExtraParam.Length > 4)
            m_szSound = m_szExtraParam[4];
    }
}
