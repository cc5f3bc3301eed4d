/*
 * Keeps a center-point marker at the aimed position, scaled from config, and cancels the skill
 * when the position is reported invalid.
 */
using UnityEngine;

public class SkillCenterPointWarn : WarnShapeBase, SetWarnShape
{
    private GameObject m_pEntityObj; // 中心点实体
    private bool m_bIsDestroy = false;

    public void SetWarnSize(GameObject obj, int[] param)
    {
        m_bIsDestroy = false;
        m_pEntityObj = obj;
        if (param.Length == 0)
            return;
        
        // Uniform scale in hundredths: 150 gives 1.5; an empty param leaves the current scale.
        float scale = param[0] * 0.01f;
        obj.transform.localScale = new Vector3(scale, scale, scale);
    }

    public void SetSize(Vector3 pos, bool isSuccess)
    {
        if (!isSuccess)
        {
            Debug.LogError("技能无法在此位置释放");
            this.CancelSkill();
            return;
        }
        
        if (m_pEntityObj != null && !m_bIsDestroy)
        {
            SetGameObjectPos(m_pEntityObj, pos);
        }
    }

    public void OnDestroy()
    {
        m_pEntityObj = null;
    }
}
