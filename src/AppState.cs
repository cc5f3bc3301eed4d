/*
 * Tracks a static run state: Awake sets Run and hooks Application.quitting, which switches it to
 * Quit so static checks can stop work during shutdown.
 */
using UnityEngine;

public class AppState : MonoBehaviour
{
    public enum AppStateType
    {
        Wait = 0, Run = 1, Quit = 2
    }

    /// <summary>
    /// Shared by all instances; before any Awake it holds Wait, so IsRun and IsQuit both return
    /// false.
    /// </summary>
    private static AppStateType state;

    private void Awake()
    {
        state = AppStateType.Run;
        Application.quitting += OnApplicationQuitting;
    }
    
    private void OnApplicationQuitting()
    {
        state = AppStateType.Quit;
    }

    public static bool IsRun()
    {
        return state == AppStateType.Run;
    }

    public static bool IsQuit()
    {
        return state == AppStateType.Quit;
    }

    private void OnDestroy()
    {
        Application.quitting -= OnApplicationQuitting;
    }
}
