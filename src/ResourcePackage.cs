/// <summary>
/// Callback type taking one file-name string and returning nothing.
/// </summary>
public delegate void TabLoadSucc(string sFileName);
