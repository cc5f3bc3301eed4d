// Stand-in for the Talsalix SDK's root namespace: its version.
namespace Talsalix.SDK
{
    public static partial class TalsalixSDK
    {
        public const string Version = "stand-in";
    }
}
