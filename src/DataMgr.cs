/*
 * Holds one static UserData and forwards Init and Clear to it.
 */
using DataLogic;

public class DataMgr
{
    public static UserData user = new UserData();
    
    public static void Init()
    {
        user.Init();
    }

    public static void Clear()
    {
        user.Clear();
    }
}
