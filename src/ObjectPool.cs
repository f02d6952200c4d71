using UnityEngine;

/// <summary>
/// 对象池: makes battle objects (effects, arrows) from their prefab path under Resources.
/// </summary>
public class ObjectPool : Singleton<ObjectPool>
{
    public GameObject GetObjectByName(string path)
    {
        GameObject prefab = Resources.Load(path) as GameObject;
        GameObject go = prefab != null ? (GameObject)Instantiate(prefab) : new GameObject(path);
        go.SetActive(true);
        return go;
    }
}
