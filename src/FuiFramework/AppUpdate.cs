using UnityEngine;

/// <summary>
/// The launch step: once the app is up to date it starts the game logic (LogicStart).
/// </summary>
public class AppUpdate : MonoBehaviour
{
    public const string APP_UPDATE_STATE = "APP_UPDATE_STATE";
    public static AppUpdate ins;

    void Awake()
    {
        ins = this;
    }

    void Start()
    {
        new LogicStart().Run();
    }
}
