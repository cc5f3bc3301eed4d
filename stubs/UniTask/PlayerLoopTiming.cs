// Stands in for UniTask's PlayerLoopTiming (Cysharp.Threading.Tasks): the player loop phase a wait completes in.
namespace Cysharp.Threading.Tasks
{
    public enum PlayerLoopTiming
    {
        FixedUpdate = 2,
        Update = 8,
    }
}
