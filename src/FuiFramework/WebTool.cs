using System;
using System.Collections;
using System.IO;

/// <summary>
/// Fetches a file by path or file:// url; the callback gets its bytes, onError the reason.
/// </summary>
public class WebTool
{
    public static IEnumerator HttpGetDataSync(string url, Action<byte[]> callback, Action<string> onError)
    {
        string path = url.StartsWith("file://") ? url.Substring(7) : url;
        if (!File.Exists(path))
        {
            Loger.Error("WebTool file not found: " + path);
            if (onError != null) onError(path);
            yield break;
        }
        callback(File.ReadAllBytes(path));
        yield break;
    }
}
