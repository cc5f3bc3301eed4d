/*
 * Game-over panel: the first init wires the restart button and shows the failure effect, and each
 * init plays sound 6. Restart unpauses, closes this panel and dispatches RE_START, which TetrisUI
 * handles with OnStart.
 */
using UnityEngine;
using FairyGUI;
using Tetris;

public class TetrisLostUI : UIBase
{
    public override void OnInit(bool isFirst)
    {
        if (isFirst)
        {
            GetGButton("ReBtn", OnReBtn);
            InitEffect();
        }

        SoundMgr.PlayEffect(6, false);
    }

    void InitEffect()
    {
        Fui3DControl eff = new Fui3DControl(view, false, (t, o) =>
        {
            t.localPosition = new Vector3(-300, 635, 0);
            t.localScale = Vector3.one * 100;
        });
        eff.ShowModel("UIFX/eff_ui_shibai");
    }
    void OnReBtn()
    {
        TetrisData.isPause = false;
        Close();
        Dispatch(GEvent.RE_START);
    }
}
