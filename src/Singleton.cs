/*
 * Base for components meant to exist once: Instance returns the single T, finding one in the scene
 * or creating a persistent GameObject carrying it on first use. After application quit it returns
 * null instead of building a new one, and AfterDestroy removes the instance so a later call can
 * find or create another.
 */
using UnityEngine;

/// <summary>
///	给所有的Manager统一继承的单件基类.
///		T 要单件化的类型
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    // 每个类控制自己的lock
    private static object _lock = new object();

    // 实例
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (applicationIsQuitting) {
                Debug.LogWarning("[Singleton] Instance '" + typeof(T) +
                                 "' already destroyed on application quit." +
                                 " Won't create again - returning null.");
                return null;
            }

            if (_instance == null) {
                lock (_lock) {
                    // double check
                    if (_instance == null) {
                        // A T already in the scene is used before any new one is created.
                        _instance = (T)FindObjectOfType(typeof(T));

                        // 一个场景有多个
                        if (FindObjectsOfType(typeof(T)).Length > 1) {
                            Debug.LogWarning("[Singleton] Something went really wrong " +
                                " - there should never be more than 1 singleton!" +
                                " Reopening the scene might fix it.");
                            // With duplicates, the first found is returned at once, skipping the
                            // creation and logging below.
                            return _instance;
                        }

                        if (_instance == null) {
                            var singleton = new GameObject();
                            _instance = singleton.AddComponent<T>();
                            singleton.name = "[singleton] " + typeof(T);

                            // Keeps the created object across scene loads.
                            DontDestroyOnLoad(singleton);

                            Debug.Log("[Singleton] " + typeof(T) +
                                " was created with DontDestroyOnLoad.");
                        }
                        else {
                            Debug.Log("[Singleton] Using instance already created: " +
                                _instance.gameObject.name);
                        }
                    }
                }
            }

            return _instance;
        }
    }

    public static bool IsApplicationQuitting
    {
        get { return applicationIsQuitting; }
    }

    // 是否析构掉
    protected static bool applicationIsQuitting = false;

    /// <summary>
    /// 程序退出时的处理
    /// </summary>
    private void OnApplicationQuit()
    {
        _instance = null;
        // Nothing here clears this flag, so Instance returns null from now on.
        applicationIsQuitting = true;
    }

    /// <summary>
    /// 激活节点
    /// </summary>
    public T Init()
    {
        return Instance;
    }

    /// <summary>
    /// 销毁实例
    /// </summary>
    public void AfterDestroy()
    {
        // Destroys the whole GameObject, not only the component.
        GameObject.Destroy(_instance.gameObject);
        _instance = null;
    }
}
