// Stand-in for the Talsalix wrapper of the Ironsource SDK (not here): only records that it was started.
namespace Talsalix.SDK.Ironsource
{
    public static partial class IronsourceAndroidSDK
    {
        public static bool Initialized { get; private set; }

        public static void Initialize() => Initialized = true;
    }
}
