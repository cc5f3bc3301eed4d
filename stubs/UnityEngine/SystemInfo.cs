// Stand-in for UnityEngine.SystemInfo: the machine the program runs on.
namespace UnityEngine
{
    public static partial class SystemInfo
    {
        public static string deviceModel => System.Environment.MachineName;
        public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
    }
}
