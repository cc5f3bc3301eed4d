/*
 * Holds the state for printing text a character at a time. StartTalk stores the text, event name
 * and callback data, derives the per-character delay, resets the page list and timer, and enables
 * the component. Update counts waitsec down by frame time, and PrintFullPage sets waitsec to 0.1
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TypewriterEffect : MonoBehaviour
{
	public float delay = 0.1f;            //默认速度变为0.1秒打印一个字，可以在Insepctor视图中修改速度  
	public bool useRichText = true;       //是否使用富文本效果，为真时将会出现特殊效果，默认为真  
	public string fullText;
	public string showText;

    public int maxVisibleCharacters = 0;
    private float waitsec = 0f;
	public float heightLimit = 100f;
	public float widthLimit = 100f;
	private float timer;
	private int page;
	private List<int> pageNum = new List<int>();
	private int allPage;
	private bool m_bAutoPlay = false;

	public void Init()
    {

    }

    void Update()
    {
	    if (waitsec > 0)
	    {
		    waitsec-=Time.deltaTime;
	    }
    }

    public void SetAutoPlay(bool value)
    {
	    m_bAutoPlay = value;
    }

    public void PrintFullPage()
    {
	   waitsec = 0.1f;
    }

	private object m_pBackData;
	private string m_sBackEventName;
	// nWordsPerSec, 若大于0，则按本参数显示文字。若小于等于0，则一次显示所有文字
	public void StartTalk(string sText, string eventName, object backData, int nWordsPerSec = 10)
	{
		// An empty string becomes two spaces, so fullText never ends up empty.
		if (sText == "")
			sText = "  ";
		m_pBackData = backData;
		fullText = sText;
		m_sBackEventName = eventName;
		if (nWordsPerSec <= 0)
		{
			delay = 0f;
		}
		else
		{
			// The delay is in seconds per character: 10 words per second gives 0.1, and 4 gives
			// 0.25.
			delay = 1f / nWordsPerSec;
		}

		// Page starts: the first page starts at character 0.
		pageNum.Clear();
		pageNum.Add(0);
		timer = 0f;
		page = pageNum[0];
		// Enabling the component makes Unity call Update again.
		enabled = true;
	}

	[ContextMenu("继续")]
	public void ContinueTypewriter()
	{

	}

	[ContextMenu("显示字符数")]
	public void ShowVisibleCharacters()
	{

	}
}
