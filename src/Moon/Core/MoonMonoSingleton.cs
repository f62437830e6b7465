using UnityEngine;

namespace Moon.Core
{
    /// <summary>
    /// The first read of Instance creates the component on a new GameObject of its own.
    /// </summary>
    public abstract class MoonMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T s_instance;

        public static T Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }

                return s_instance;
            }
        }
    }
}
