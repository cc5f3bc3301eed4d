/*
 * Loading overlay. OpenUI activates it and records the start time, and Update keeps it invisible
 * for n_ShowMsgTime. It then shows a half-transparent black image with the message, cycles
 * trailing dots each update, and force-closes after MaxTime.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UILoading : MonoBehaviour
{
    [SerializeField] private Text Msg;
    [SerializeField] private RawImage rawImage;
    float MaxTime = 10f;
    float nTime = 0.2f;
    float n_ShowMsgTime = 0.5f;
    float m_nStartTime = 0.0f;
    int num = 0;
    string[] string_Dian = { ".", "..", "..." };
    string StrMsg = "加载中";

    int nOpenNum = 0;

    bool UIState = false;

    bool UIShowState = true;

    Color Show = new Color(0, 0, 0, 0.5f);
    Color End = new Color(0, 0, 0, 0);

    void ForceCloseUI()
    {
        nOpenNum = 0;

        UIState = false;
        transform.localScale = Vector3.zero;
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the overlay; it shows after n_ShowMsgTime seconds and force-closes after MaxTime.
    /// </summary>
    public void OpenUI()
    {
        nOpenNum++;
        UIState = true;
        UIShowState = false;
        m_nStartTime = Time.time;
        // Scale stays as ForceCloseUI left it, so the overlay is invisible until ShowUIData
        // restores it.
        transform.gameObject.SetActive(true);
    }

    void ShowUIData()
    {
        if (!UIShowState)
        {
            UIShowState = true;
        }

        rawImage.color = Show;
        transform.localScale = Vector3.one;
        Msg.text = StrMsg;
    }

    void Update()
    {
        if (!UIState)
            return;

        if(Time.time - m_nStartTime < n_ShowMsgTime)
            return;

        // The update that first shows the overlay returns early, so the dots start on the next
        // one.
        if (UIState && !UIShowState)
        {
            ShowUIData();

            return;
        }

        if (Time.time - m_nStartTime < nTime)
            return;

        // One more dot each update, back to one after three.
        Msg.text = StrMsg + string_Dian[num++];
        if (num >= string_Dian.Length) num = 0;

        // Measured from OpenUI, so with MaxTime 10 the overlay closes about ten seconds after
        // opening.
        if(Time.time - m_nStartTime > MaxTime)
        {
            ForceCloseUI();
        }
    }
}
