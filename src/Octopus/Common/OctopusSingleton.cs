namespace Octopus.Common
{
    using UnityEngine;

    /// <summary>
    /// Instance makes, on first use (and again if the kept one was destroyed), a GameObject named
    /// after T, kept across scene loads, holding a T.
    /// </summary>
    public class OctopusSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance_;

        public static T Instance
        {
            get
            {
                // Unity's null: a destroyed component compares equal to null.
                if (instance_ == null)
                {
                    GameObject holder = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(holder);
                    instance_ = holder.AddComponent<T>();
                }

                return instance_;
            }
        }
    }
}
