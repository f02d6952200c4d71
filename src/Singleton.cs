using UnityEngine;

/// <summary>
/// MonoBehaviour singleton: Instance returns the component already in the scene, or else puts a new
/// one on a GameObject named after T that survives scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)Object.FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    _instance = go.AddComponent<T>();
                    DontDestroyOnLoad(go);
                }
            }
            return _instance;
        }
    }

    // 销毁时清掉缓存，下次取 Instance 会重新查找或创建
    public void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
