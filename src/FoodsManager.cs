using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 食物管理: the food and drop objects on the map, by id: online as the server sends them, offline placed on the
/// map's free cells (TileMapManager) and placed again elsewhere once eaten.
/// </summary>
public class FoodsManager : Singleton<FoodsManager>
{
    public const int OFFLINE_FOOD_COUNT = 120;  //单机地图上的食物数
    public const float FOOD_EXP = 2f;           //一个食物的经验

    public Dictionary<int, Obj> m_foods = new Dictionary<int, Obj>();
    private int m_nextId;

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

    /// <summary>
    /// 单机放食物 on the current map's free cells.
    /// </summary>
    public void createOfflineFoods()
    {
        reset();
        Singleton<TileMapManager>.Instance.readTileMap();
        for (int i = 0; i < OFFLINE_FOOD_COUNT; i++)
        {
            placeOfflineFood();
        }
    }

    private void placeOfflineFood()
    {
        Vector2 cell = new Vector2();
        Vector2 pos = Singleton<TileMapManager>.Instance.randomXY(ref cell);
        Obj obj = new Obj();
        obj.id = ++m_nextId;
        obj.x = pos.x;
        obj.y = pos.y;
        obj.count = 1;
        m_foods[obj.id] = obj;
    }

    /// <summary>
    /// 单机吃食物: the food within reach of a point (the map's y is the world z) is eaten, its cell freed and a new
    /// one placed; returns the experience it gives.
    /// </summary>
    public float eatOffline(Vector3 pos, float reach)
    {
        List<Obj> eaten = new List<Obj>();
        foreach (Obj obj in m_foods.Values)
        {
            float dx = obj.x - pos.x;
            float dz = obj.y - pos.z;
            if (dx * dx + dz * dz <= reach * reach)
            {
                eaten.Add(obj);
            }
        }
        foreach (Obj obj in eaten)
        {
            m_foods.Remove(obj.id);
            Singleton<TileMapManager>.Instance.removeXY(obj.x, obj.y);
            placeOfflineFood();
        }
        return eaten.Count * FOOD_EXP;
    }

    public void reset()
    {
        m_foods.Clear();
    }
}
