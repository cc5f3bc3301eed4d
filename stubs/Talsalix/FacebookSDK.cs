// Stand-in for the Talsalix wrapper of the Facebook SDK (not here): only records that it was started.
namespace Talsalix.SDK.Facebook
{
    public static partial class FacebookSDK
    {
        public static bool Initialized { get; private set; }

        public static void Initialize() => Initialized = true;
    }
}
