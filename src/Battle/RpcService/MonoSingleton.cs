using UnityEngine;

namespace Battle.RpcService
{
    /// <summary>
    /// One component of type T for the process: the first read of Instance creates its GameObject,
    /// adds T and calls OnInitialize.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T s_instance;

        public static T Instance
        {
            get
            {
                if (s_instance == null)
                {
                    var go = new GameObject(typeof(T).Name);
                    s_instance = go.AddComponent<T>();
                    if (s_instance.IsDontDestroyOnLoad)
                    {
                        DontDestroyOnLoad(go);
                    }
                    s_instance.OnInitialize();
                }
                return s_instance;
            }
        }

        protected virtual bool IsDontDestroyOnLoad => false;

        public virtual void OnInitialize()
        {
        }
    }
}
