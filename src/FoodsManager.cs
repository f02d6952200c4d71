using System.Collections.Generic;

/// <summary>
/// 食物管理: the food and drop objects on the online map, by id, as the server sends them.
/// </summary>
public class FoodsManager : Singleton<FoodsManager>
{
    public Dictionary<int, Obj> m_foods = new Dictionary<int, Obj>();

    /// <summary>
    /// 创建食物 from the match's first snapshot.
    /// </summary>
    public void createObjects(List<Obj> objs)
    {
        reset();
        onUpdateObjs(objs);
    }

    /// <summary>
    /// 更新食物: an object with a count of 0 or less has been eaten and is removed.
    /// </summary>
    public void onUpdateObjs(List<Obj> objs)
    {
        if (objs == null)
        {
            return;
        }
        foreach (Obj obj in objs)
        {
            if (obj.count <= 0)
            {
                m_foods.Remove(obj.id);
            }
            else
            {
                m_foods[obj.id] = obj;
            }
        }
    }

    public void reset()
    {
        m_foods.Clear();
    }
}
