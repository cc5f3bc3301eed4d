using UnityEngine;

/// <summary>
/// Where the app's files are: the read-only streaming folder or the writable data folder.
/// </summary>
public class PathUtil
{
    public static RuntimePlatform platform;

    public static string GameStreamPath(string path, bool isUrl, bool isStream)
    {
        string root = isStream ? Application.streamingAssetsPath : Application.persistentDataPath;
        string full = root + "/" + path;
        return isUrl ? "file://" + full : full;
    }
}
