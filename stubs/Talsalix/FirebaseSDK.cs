// Stand-in for the Talsalix wrapper of the Firebase SDK (not here): only records that it was started.
namespace Talsalix.SDK.Firebase
{
    public static partial class FirebaseSDK
    {
        public static bool Initialized { get; private set; }

        public static void Initialize() => Initialized = true;
    }
}
