// Stand-in for Mirror's NetworkLoop: a hidden object whose Update/LateUpdate pump NetworkServer and NetworkClient
// every frame of the player loop.
using UnityEngine;

namespace Mirror
{
    [DefaultExecutionOrder(-1000)]
    public partial class NetworkLoop : MonoBehaviour
    {
        static NetworkLoop instance;

        internal static void Ensure()
        {
            if (instance != null) return;
            GameObject go = new GameObject("Mirror NetworkLoop");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<NetworkLoop>();
        }

        void Update()
        {
            NetworkServer.NetworkEarlyUpdate();
            NetworkClient.NetworkEarlyUpdate();
        }

        void LateUpdate()
        {
            NetworkServer.NetworkLateUpdate();
            NetworkClient.NetworkLateUpdate();
        }
    }
}
