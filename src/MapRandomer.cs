using UnityEngine;

/// <summary>
/// 地图随机: which map ("map/map" + id) the match is played on; online the room gives it.
/// </summary>
public class MapRandomer : Singleton<MapRandomer>
{
    public const int MAP_COUNT = 3;     //单机可随机的地图数
    private int m_mapId = 1;

    public int getCurrentMapId()
    {
        return m_mapId;
    }

    public void randomMapId()
    {
        m_mapId = Random.Range(1, MAP_COUNT + 1);
    }

    /// <summary>
    /// 联网地图: the room's map.
    /// </summary>
    public void initMap(int roomMap)
    {
        m_mapId = roomMap;
        randomMap();
    }

    /// <summary>
    /// 生成方块: reads the current map's tile grid, when the map is in the resources.
    /// </summary>
    public void randomMap()
    {
        if (Resources.Load("map/map" + m_mapId) != null)
        {
            Singleton<TileMapManager>.Instance.readTileMap();
        }
    }
}
