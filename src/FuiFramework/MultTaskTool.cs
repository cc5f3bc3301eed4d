using System;

/// <summary>
/// Counts pending tasks and runs the callback once the last one is removed.
/// </summary>
public class MultTaskTool
{
    public string name;
    int count;
    Action onComplete;

    public static MultTaskTool Create(string name, Action onComplete)
    {
        return new MultTaskTool { name = name, onComplete = onComplete };
    }

    public void Add(int n = 1)
    {
        count += n;
    }

    public void Remove()
    {
        count--;
        if (count == 0 && onComplete != null)
        {
            var func = onComplete;
            onComplete = null;
            func();
        }
    }
}
