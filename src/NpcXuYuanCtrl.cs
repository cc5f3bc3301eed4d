/*
 * Variant of NpcDuBoCtrl that plays the start animation for any state. On each positive drop
 * result it counts the drop and shows or hides the mini icon according to ShowMiniIcon.
 */
using UnityEngine;

public class NpcXuYuanCtrl : NpcDuBoCtrl
{
    public override void OnPlayAni(int state)
    {
        PlayStartAni(state);
    }
    public override void OnDropedReslut(int result)
    {
        if (result > 0)
        {
            m_nGetNum++;
            if (ShowMiniIcon)
                m_pNpcController.m_pNpcObj?.TryGenMiniIcon();
            else
                m_pNpcController.m_pNpcObj?.TryHideMinIcon();
        }  
    }

    public override void RenWu()
    {
      
    }

}
