/*
 * Sizes a skill's area warning as a rectangle, circle or sector from a config array, then moves it
 * to each aimed position or cancels the skill on an invalid one.
 */
using UnityEngine;

public class SkillScopeWarn : WarnShapeBase, SetWarnShape
{
    private GameObject m_pObj; // 预警区域实体

    public void SetWarnSize(int[] param, GameObject obj)
    {
        m_pObj = obj;
        // param[0] picks the shape and the rest are read per shape: rectangle width and depth in
        // hundredths; circle scale in hundredths and inner ring in tenths; sector raw angle, inner
        // ring in tenths and scale in hundredths. [2, 300, 5] gives scale (3, 1, 3) and inner
        // value 0.5. Other selectors only store the object.
        switch (param[0])
        {
            case 1: //矩形
                obj.transform.localScale = new Vector3(param[1] * 0.01f, 1, param[2] * 0.01f);
                break;
            case 2: //圆
                float scale = param[1] * 0.01f;
                float yz = param[2] * 0.1f;
                obj.transform.localScale = new Vector3(scale, 1, scale);
                this.SetWarnInnerSize(yz, obj); 
                break;
            case 3: //扇形
                float angle = param[1];
                float yz2 = param[2] * 0.1f;
                float scale2 = param[3] * 0.01f;
                obj.transform.localScale = new Vector3(scale2, 1, scale2);
                this.SetWarnFanshapeInnerSize(yz2, angle, obj);
                break;
            default:
                break;
        }
    }

    private void SetWarnInnerSize(float value, GameObject obj)
    {
        // The inner ring value goes to the first child's renderer, so the warn object needs that
        // child.
        Renderer rd = obj.transform.GetChild(0).GetComponent<Renderer>();
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        Fun.SetMatProperty("_NeiQuan", value, block, rd);
    }
    
    private void SetWarnFanshapeInnerSize(float value, float angle, GameObject obj)
    {
        Renderer rd = obj.transform.GetChild(0).GetComponent<Renderer>();
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        Fun.SetMatProperty("_NeiQuan", value, block, rd);
        Fun.SetMatProperty("_Angle", angle, block, rd);
    }

    public void OnDestroy()
    {
        
    }

    public void SetSize(Vector3 pos, bool isSuccess)
    {
        if (!isSuccess)
        {
            Debug.LogError("技能无法在此位置释放");
            this.CancelSkill();
            return;
        }
        
        if (m_pObj != null)
        {
            SetGameObjectPos(m_pObj, pos);
        }
    }
}
