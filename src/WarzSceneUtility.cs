/*
 * Start sets mInst, gets an FPS component through GetOrAddComponent, and stops the screen from
 * sleeping.
 */
using UnityEngine;
using GHGame;
using JalveDex;

public class WarzSceneUtility : MonoBehaviour
{

	public static WarzSceneUtility mInst;

	public bool LockMeshState = false;

	public FPS Fps;

	void Start()
	{
		mInst = this;

		Fps = gameObject.GetOrAddComponent<FPS>();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	}

}
