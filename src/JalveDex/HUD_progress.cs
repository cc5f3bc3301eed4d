/*
 * HUD object storing a callback that receives this object, and an integer type; each setter
 * replaces the earlier value.
 */
using GHGame;
using UnityEngine;

namespace JalveDex
{
	public class HUD_progress : HUDObject
	{

        System.Action<HUD_progress> mCallBack;
        int mType;
        public void SetCallBack(System.Action<HUD_progress> callBack)
        {
            mCallBack = callBack;
        }

        public void SetType(int type)
        {
            mType = type;
        }
    }
}
