/// <summary>
/// Settings of the resource loader.
/// </summary>
public class ResMgr
{
    public static ResMgr ins = new ResMgr();
    public bool isDebug;
    public int timeOut;
    public bool isAsync;
}
