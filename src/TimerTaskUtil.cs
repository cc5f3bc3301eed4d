/*
 * Schedules pausable delays, frame waits and repeating calls on a MonoBehaviour, tracking each by
 * a long id. Every scheduling method takes a fresh id, and StartTask registers a TaskInfo and
 * bumps both counters. RunTaskLoop then awaits the delay, invokes the callback unless the task was
 * cancelled or its owner destroyed, and finally unregisters it. Cancellation is cooperative: the
 * cancel methods set isCancel, and the delay loops notice it at their next step. The Wait methods
 * are separate awaitable helpers that share the pause flag but are never registered or
 * cancellable.
 */
using Battle;
using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using UnityEngine;
using JalveDex;

/// <summary>
/// 计时器工具（支持暂停/继续的延时、帧延时、频率调用）
/// 单位限制：仅支持seconds、millisecond、frame
/// </summary>
public class TimerTaskUtil : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances: each register and unregister adds or subtracts one, and CancelAll
    /// subtracts this instance's whole count.
    /// </summary>
    private static int s_totalActiveCount = 0;

    /// <summary>
    ///当前还有多少个计时器还在使用中
    /// </summary>
    public int ActiveTaskCount => m_tasks.Count;
    public static int TotalActiveCount => s_totalActiveCount;
    public int ActiveCount => m_activeCount;
    #region 进度条计时器管理
    /// <summary>
    /// Holds the cancel flag and owner that the running loop reads; RunTask is the delay body,
    /// started once by RunTaskLoop.
    /// </summary>
    private class TaskInfo
    {
        public long Id;
        public bool isCancel;
        public bool CancelOnRoomEnd;
        public MonoBehaviour Owner;
        public Func<UniTask> RunTask;
    }

    private readonly Dictionary<long, TaskInfo> m_tasks = new Dictionary<long, TaskInfo>();
    bool isPause = false;
    long m_idCounter = 0;
    int m_activeCount = 0;
    /// <summary>
    /// Pre-increments, so the first id is 1 and 0 never names a task, which Cancel relies on.
    /// </summary>
    long NextId() => ++m_idCounter;

    void StartTask(long id, MonoBehaviour owner, Action callback, Func<UniTask> taskFunc, bool cancelOnRoomEnd = false)
    {
        var info = new TaskInfo
        {
            Id = id,
            Owner = owner != null ? owner : this,
            isCancel = false,
            CancelOnRoomEnd = cancelOnRoomEnd,
            RunTask = taskFunc
        };
        // The entry must exist before RunTaskLoop starts, because the delay lambdas look up
        // m_tasks[id] synchronously on their first call.
        m_tasks[id] = info;
        m_activeCount++;
        s_totalActiveCount++;
        RunTaskLoop(info, callback).Forget();
    }

    private async UniTaskVoid RunTaskLoop(TaskInfo info, Action callback)
    {
        try
        {
            await info.RunTask();
            // Owner == null uses Unity's null check, so a destroyed owner suppresses the callback.
            // A zero delay finishes without awaiting, so its callback runs before the scheduling
            // method returns the id.
            if (info.isCancel || info.Owner == null) return;
            callback?.Invoke();
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception e)
        {
            Debug.LogError(BattleLogContext.Line("[TimerTaskUtil]", "RunTaskLoop", e.ToString(), BattleLogContext.Obj("owner", info.Owner != null ? info.Owner.gameObject : null)));
        }
        finally
        {
            // Remove fails when Cancel or CancelAll already removed the entry, which keeps the
            // counters from being decremented twice.
            if (m_tasks.Remove(info.Id))
            {
                m_activeCount--;
                s_totalActiveCount--;
            }
        }
    }
    /// <summary>
    /// Adds Time.deltaTime per unpaused FixedUpdate yield until the total exceeds seconds; paused
    /// steps add nothing. If each step adds 0.02, seconds = 0.05 takes three steps (0.02, 0.04,
    /// 0.06). Zero or negative seconds return at once.
    /// </summary>
    private async UniTask DelaySeconds(float seconds, TaskInfo info)
    {
        float useTime = 0;
        while (seconds > useTime)
        {
            if (info.isCancel) return;
            if (isPause)
            {
                await UniTask.Yield(PlayerLoopTiming.FixedUpdate);
            }
            else
            {
                useTime += UnityEngine.Time.deltaTime;
                await UniTask.Yield(PlayerLoopTiming.FixedUpdate);
            }
        }
    }

    private async UniTask DelayMilliseconds(int ms, TaskInfo info)
    {
        // 1500 ms becomes 1.5 s, so millisecond delays share the same pause and cancel handling.
        await DelaySeconds((float)ms / 1000, info);
    }

    /// <summary>
    /// Counts only unpaused FixedUpdate yields; frames &lt;= 0 returns without yielding.
    /// </summary>
    private async UniTask DelayFrame(int frames, TaskInfo info)
    {
        int count = 0;
        while (count < frames)
        {
            if (info.isCancel) return;
            if (isPause)
            {
                await UniTask.Yield(PlayerLoopTiming.FixedUpdate);
            }
            else
            {
                count++;
                await UniTask.Yield(PlayerLoopTiming.FixedUpdate);
            }
        }
    }
    #endregion

    #region 计时器调用
    /// <summary>
    /// 延时执行（带返回控制ID）
    /// <param name="seconds">延时时间（秒）</param>
    /// <param name="callback">延时执行时的回调</param>
    /// </summary>
    public long Delay(float seconds, Action callback, MonoBehaviour owner = null)
    {
        long id = NextId();
        // The lambda looks up the TaskInfo by id, so the delay reads the same isCancel flag that
        // Cancel sets.
        StartTask(id, owner, callback, () => DelaySeconds(seconds, m_tasks[id]));
        return id;

    }

    /// <summary>
    /// The only scheduling method that can mark a task for CancelRoomEndTasks.
    /// </summary>
    public long DelayMilliseconds(int ms, Action callback, MonoBehaviour owner = null, bool cancelOnRoomEnd = false)
    {
        long id = NextId();
        StartTask(id, owner, callback, () => DelayMilliseconds(ms, m_tasks[id]), cancelOnRoomEnd);
        return id;
    }

    public long DelayFrame(int frameCount, Action callback, MonoBehaviour owner = null)
    {
        long id = NextId();
        StartTask(id, owner, callback, () => DelayFrame(frameCount, m_tasks[id]));
        return id;
    }

    /// <summary>
    /// 按频率调用
    /// <param name="seconds">频率（秒）</param>
    /// <param name="callback">每次执行时的回调</param>
    /// </summary>
    public long LoopDelay(float seconds, Action callback, MonoBehaviour owner = null)
    {
        long id = NextId();
        // ReferenceEquals tests for a real null only; the captured owner is later compared with
        // Unity's ==, so the loop stops once the owner is destroyed.
        if (ReferenceEquals(owner, null)) owner = this;
        StartTask(id, owner, callback, async () =>
        {
            var token = m_tasks[id];
            while (true)
            {
                await DelaySeconds(seconds, token);
                // With seconds <= 0 the delay completes synchronously, so this extra yield keeps
                // the loop from spinning without returning to the player loop.
                if (seconds <= 0) await UniTask.Yield(PlayerLoopTiming.FixedUpdate);
                // The loop ends only through cancel or a destroyed owner, the same checks
                // RunTaskLoop makes, so the callback given to StartTask does not fire once more
                // when the loop exits.
                if (token.isCancel) break;
                if (owner == null) break;
                callback?.Invoke();
            }
        });
        return id;
    }

    public long LoopDelayMilliseconds(int ms, Action callback, MonoBehaviour owner = null)
    {
        long id = NextId();
        if (ReferenceEquals(owner, null)) owner = this;
        StartTask(id, owner, callback, async () =>
        {
            var token = m_tasks[id];
            while (true)
            {
                await DelayMilliseconds(ms, token);
                // Same zero-interval guard as LoopDelay.
                if (ms <= 0) await UniTask.Yield(PlayerLoopTiming.FixedUpdate);
                if (token.isCancel) break;
                if (owner == null) break;
                callback?.Invoke();
            }
        });
        return id;
    }

    public long LoopDelayFrame(int frameCount, Action callback, MonoBehaviour owner = null)
    {
        long id = NextId();
        if (ReferenceEquals(owner, null)) owner = this;
        StartTask(id, owner, callback, async () =>
        {
            var token = m_tasks[id];
            while (true)
            {
                await DelayFrame(frameCount, token);
                // Same zero-interval guard as LoopDelay.
                if (frameCount <= 0) await UniTask.Yield(PlayerLoopTiming.FixedUpdate);
                if (token.isCancel) break;
                if (owner == null) break;
                callback?.Invoke();
            }
        });
        return id;
    }

    /// <summary>
    /// 取消
    /// <param name="id">调用时的返回值</param>
    /// </summary>
    public bool Cancel(ref long id)
    {
        // Zeroing the caller's field makes a repeat call hit the id == 0 check and return false.
        bool result = Cancel(id);
        id = 0;
        return result;
    }

    /// <summary>
    /// 取消
    /// <param name="id">调用时的返回值</param>
    /// </summary>
    public bool Cancel(long id)
    {
        if (id == 0) return false;
        if (!m_tasks.TryGetValue(id, out var info)) return false;
        Debug.Log(BattleLogContext.Line("[TimerTaskUtil]", "Cancel", $"taskId={id}", CurrentContext(), BattleLogContext.Obj("owner", info.Owner != null ? info.Owner.gameObject : null)));
        // Flags the still-running loop and unregisters immediately; the loop's finally then finds
        // nothing to remove.
        info.isCancel = true;
        m_tasks.Remove(id);
        m_activeCount--;
        s_totalActiveCount--;
        return true;
    }

    /// <summary>
    /// 取消全部
    /// </summary>
    public void CancelAll()
    {
        Debug.Log(BattleLogContext.Line("[TimerTaskUtil]", "CancelAll", $"activeTasks={m_tasks.Count}", CurrentContext()));
        // Flags every task so its loop stops at the next step; the counters are adjusted here
        // because the later Remove calls in each finally will fail.
        foreach (var item in m_tasks) item.Value.isCancel = true;
        s_totalActiveCount -= m_activeCount;
        m_tasks.Clear();
        // The id counter keeps counting, so new ids never repeat ids of cancelled tasks that are
        // still unwinding.
        m_activeCount = 0;
    }

    public void CancelRoomEndTasks()
    {
        int cancelCount = 0;
        foreach (var item in m_tasks.Values)
        {
            // Only sets the flag; matching tasks stay in m_tasks and keep counting until their
            // loops unwind and the finally removes them.
            if (!item.CancelOnRoomEnd || item.isCancel) continue;
            item.isCancel = true;
            cancelCount++;
        }
        Debug.Log(BattleLogContext.Line("[TimerTaskUtil]", "CancelRoomEndTasks", $"cancelTasks={cancelCount}", CurrentContext()));
    }

    public void LogActiveTasks(string reason)
    {
        if (m_tasks.Count <= 0)
        {
           
            return;
        }

        int logCount = 0;
        var sb = new System.Text.StringBuilder(256);
        foreach (var item in m_tasks)
        {
            // Caps the sample at 12 entries, each written as id:owner:state|, for example
            // 7:Timer:cancel|.
            if (logCount >= 12)
            {
                break;
            }
            var info = item.Value;
            sb.Append(info.Id);
            sb.Append(':');
            sb.Append(info.Owner != null ? info.Owner.name : "null");
            sb.Append(':');
            sb.Append(info.isCancel ? "cancel" : "active");
            sb.Append('|');
            logCount++;
        }
        Debug.LogWarning(BattleLogContext.Line("[TimerTaskUtil]", reason, $"activeTasks={m_tasks.Count}, samples={sb}", CurrentContext()));
    }

    string CurrentContext()
    {
        // Prefers the gameplay context that GamePlay.GetOwner finds for this object, otherwise
        // logs the timer's own object.
        var gamePlay = GamePlay.GetOwner(gameObject);
        return gamePlay != null ? BattleLogContext.GamePlay(gamePlay) : BattleLogContext.Obj("timer", gameObject);
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        // Delay loops keep yielding but stop advancing while paused, so the remaining time carries
        // across Pause and Resume.
        isPause = true;
    }

    /// <summary>
    /// 继续
    /// </summary>
    public void Resume()
    {
        isPause = false;
    }
    #endregion

    #region Coroutines
    /// <summary>
    /// 毫秒
    /// </summary>
    /// <param name="milSec"></param>
    /// <returns></returns>
    public async UniTask WaitMilSec(int milSec)
    {
        await WaitSecond((float)milSec / 1000);
    }

    /// <summary>
    /// 秒
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    public async UniTask WaitSecond(float secons)
    {
        // Yields at the default player-loop timing, not FixedUpdate. Time is reduced before the
        // check, so a value at or below one frame's deltaTime finishes without yielding.
        float time = secons;
        while (true)
        {
            if (isPause)
            {
                await UniTask.Yield();
            }
            else
            {
                time -= Time.deltaTime;
                if (time <= 0)
                {
                    break;
                }
                await UniTask.Yield();
            }
        }
    }

    /// <summary>
    /// 帧
    /// </summary>
    /// <param name="frames"></param>
    /// <returns></returns>
    public async UniTask WaitFrames(int frames)
    {
        while (true)
        {
            if (isPause)
            {
                await UniTask.Yield();
            }
            else
            {
                // Decrements before testing, so WaitFrames(1) returns immediately and
                // WaitFrames(3) yields twice; paused frames are not counted.
                if (--frames <= 0)
                {
                    break;
                }
                await UniTask.Yield();
            }
        }
    }

    #endregion
}
