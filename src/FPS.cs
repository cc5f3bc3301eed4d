/*
 * Counts frames in Update and, once at least half a second of real time has passed, turns the
 * count into a frames-per-second figure, optionally capped, and stores it in the static m_nFps
 * before starting a new window.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    private float m_LastUpdateShowTime = 0f;
    private float m_UpdateShowDeltaTime = 0.5f;

    private int m_FrameUpdate = 0;

    private float m_FPS = 0;
    public static int m_nFps;
    public bool OpenFps = true;
    /// <summary>
    /// -1 means no cap; any other value caps the published figure.
    /// </summary>
    public int m_MaxFPS = -1;

    string[] TxtFps;
    private int m_nMaxFps;
    private void Start()
    {
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
    }

    private void InitFpsList(int nMaxFps)
    {
        m_nMaxFps = nMaxFps;
        TxtFps = new string[nMaxFps + 1];
        for (int Count = 0; Count <= nMaxFps; Count++)
        {
            TxtFps[Count] = "FPS:" + Count.ToString();
        }
    }
    public void SetFpsState(bool state)
    {
        if (OpenFps != state)
        {
            OpenFps = state;
        }
    }

    GUIStyle labelStyle;

    private void Update()
    {
        if (!OpenFps)
            return;
        m_FrameUpdate++;
        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            // Example: 31 frames over 0.52 s gives 59.6, which is truncated to 59; with m_MaxFPS
            // at 30 it becomes 30.
            m_FPS = m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime);
            if (m_MaxFPS != -1)
                m_nFps = Mathf.Min(m_MaxFPS, (int)m_FPS);
            else
                m_nFps = (int)m_FPS;
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
        }
    }
}
