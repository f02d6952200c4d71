/*
 * Caches assets loaded from Resources so each key is loaded once. A skill type resolves its path
 * through SkillManager's skill list indexed by the enum value, while a string key is loaded
 * directly as a GameObject. A failed load returns null, and that null is cached too, so it is not
 * retried.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcesManager : Singleton<ResourcesManager>
{

    private Dictionary<ESkillType, Object> m_list = new Dictionary<ESkillType, Object>();
    private Dictionary<string, GameObject> m_stringList = new Dictionary<string, GameObject>();

    public Object getObject(ESkillType type)
    {
        if (m_list.ContainsKey(type))
        {
            return m_list[type];
        }

        string path = Singleton<SkillManager>.Instance.m_SkillList[(int)type].path;
        Object srcObj = Resources.Load(path);
        m_list.Add(type, srcObj);
        return srcObj;
    }

    public GameObject getObject(string path)
    {

        if (m_stringList.ContainsKey(path))
        {
            return m_stringList[path];
        }

        GameObject srcObj = Resources.Load(path) as GameObject;
        m_stringList.Add(path, srcObj);
        return srcObj;
    }

}
