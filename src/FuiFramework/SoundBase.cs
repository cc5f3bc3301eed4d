/*
 * Records which sounds should play rather than playing them: a music stack whose last entry is the
 * track heard, and a list of effect items. An effect with a non-negative total time removes itself
 * later through DelayTool. The volume setters store their value in PlayerPrefs, and InitVolume
 * reads both volumes back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps what plays: the background music stack (the last is heard) and the running effects,
/// each stopped after its total time (ms, -1 for no limit); volumes are kept in PlayerPrefs.
/// </summary>
public class SoundBase
{
    public static SoundBase ins = new SoundBase();

    public class SoundItem
    {
        public string res;
        public int totalTime;
        public int loop;
        public bool isAutoRemoveRes;
    }

    public List<string> bgms = new List<string>();
    public List<SoundItem> effects = new List<SoundItem>();
    float bgmVolume = 1;
    float effVolume = 1;

    public void ClearBGM()
    {
        bgms.Clear();
    }

    public void PushBGM(string res, bool isAutoRemoveRes)
    {
        // Removing first moves a track that was already pushed to the top without duplicating it:
        // [a,b] pushed with a becomes [b,a].
        bgms.Remove(res);
        bgms.Add(res);
    }

    public void PopBGM(string res)
    {
        bgms.Remove(res);
    }

    public SoundItem PlayEffect(string res, int totalTime, int loop, bool isAutoRemoveRes)
    {
        var item = new SoundItem { res = res, totalTime = totalTime, loop = loop, isAutoRemoveRes = isAutoRemoveRes };
        effects.Add(item);
        if (totalTime >= 0)
        {
            // The lambda captures this exact item, so the timed stop removes it and not another
            // play of the same res; if the item was already stopped, List.Remove finds nothing.
            DelayTool.ins.AddDelay(() => StopEffect(item), totalTime);
        }
        return item;
    }

    public void StopEffect(SoundItem item)
    {
        effects.Remove(item);
    }

    public void SetBgmVolume(float value)
    {
        bgmVolume = value;
        PlayerPrefs.SetFloat("BgmVolume", value);
    }

    public void SetEffVolume(float value)
    {
        effVolume = value;
        PlayerPrefs.SetFloat("EffVolume", value);
    }

    public float GetBgmVolume()
    {
        return bgmVolume;
    }

    public float GetEffVolume()
    {
        return effVolume;
    }

    public void InitVolume()
    {
        // A volume that was never saved defaults to 1.
        bgmVolume = PlayerPrefs.GetFloat("BgmVolume", 1);
        effVolume = PlayerPrefs.GetFloat("EffVolume", 1);
    }
}
