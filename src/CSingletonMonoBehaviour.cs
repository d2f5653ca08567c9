/*
 * Lazily resolved shared component: the first read of Instance finds an existing T in the scene,
 * or creates a GameObject named after the type and adds T, then caches it.
 */
using UnityEngine;

public abstract class CSingletonMonobehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    protected CSingletonMonobehaviour()
    {

    }

    public static T Instance
    {
        get
        {
            if (null == instance)
            {
                instance = FindObjectOfType(typeof(T)) as T;

                if (null == instance)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    instance = obj.AddComponent<T>();
                }
            }

            return instance;
        }
    }
}
