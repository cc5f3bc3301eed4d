/*
 * Plays sounds by config id. Each call looks the id up in Config.TSound and passes the entry's
 * resource to the SoundBase singleton, along with the length and loop flag for effects; volume
 * calls are forwarded unchanged. PlayBGM remembers the last id it played and ignores 0 and a
 * repeat of that id. It clears current music before pushing the new track, while PushBGM and
 * PopBGM neither check nor update that id.
 */
using conf;
using dllstream;
using UnityEngine;

public class SoundMgr
{
    public static void PlayBGM(int id, bool isAutoRemoveRes = false)
    {
        if (id == 0 || oldBGM == id)
        {
            return;
        }
        oldBGM = id;

        SoundBase.ins.ClearBGM();
        // An id missing from the table still clears the music and becomes oldBGM, so it leaves
        // silence and a later call with the same id is ignored.
        if (Config.TSound.ContainsKey(id))
        {
            var sd = Config.TSound.GetData(id);
            SoundBase.ins.PushBGM(sd.Res, isAutoRemoveRes);
        }
    }

    public static void PushBGM(int id, bool isAutoRemoveRes = false)
    {
        var sd = Config.TSound.GetData(id);
        SoundBase.ins.PushBGM(sd.Res, isAutoRemoveRes);
    }

    public static void PopBGM(int id)
    {
        var sd = Config.TSound.GetData(id);
        SoundBase.ins.PopBGM(sd.Res);
    }

    private static int oldBGM;


    public static SoundBase.SoundItem PlayEffect(int id, bool isAutoRemoveRes = false)
    {
        var sd = Config.TSound.GetData(id);
        return SoundBase.ins.PlayEffect(sd.Res, sd.TotalTime, sd.Loop, isAutoRemoveRes);
    }

    public static void StopEffect(SoundBase.SoundItem item)
    {
        SoundBase.ins.StopEffect(item);
    }

    public static void SetBgmVolume(float value)
    {
        SoundBase.ins.SetBgmVolume(value);
    }

    public static void SetEffVolume(float value)
    {
        SoundBase.ins.SetEffVolume(value);
    }

    public static float GetBgmVolume()
    {
        return SoundBase.ins.GetBgmVolume();
    }

    public static float GetEffVolume()
    {
        return SoundBase.ins.GetEffVolume();
    }

    public static void InitVolume()
    {
        SoundBase.ins.InitVolume();
    }
}
