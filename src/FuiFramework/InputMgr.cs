/// <summary>
/// Input setup of the client; the screens read their keys themselves.
/// </summary>
public class InputMgr
{
    public static InputMgr ins = new InputMgr();
    public bool isInit;

    public void Init()
    {
        isInit = true;
    }
}
