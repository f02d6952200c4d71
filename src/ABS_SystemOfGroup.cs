/*
 * Adds group-wide operations to the item-group hierarchy: subclasses supply their contents through
 * getAllData, and the methods here walk that list. clearAllDataOfGroup empties the nested groups
 * one level down, while getAllDataOfSubItem recurses through nested ABS_SystemOfGroup instances to
 * flatten every leaf into one new list.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 有逻辑层按大小分组
/// </summary>
public class ABS_SystemOfGroup : ABS_BaseSystemOfGroup
{

    public ABS_SystemOfGroup()
    {

    }

    /// <summary>
    /// 深度清空
    /// </summary>
    public void clearAllDataOfGroup()
    {
        // Calls clear only on children that are themselves groups; this group's own entries stay
        // in place.
        List<ABS_SystemItemData> _allData = getAllData();
        for (int i = 0; i < _allData.Count; i++)
        {
            if (_allData[i] is ABS_BaseSystemOfGroup)
            {
                ((ABS_BaseSystemOfGroup)_allData[i]).clear();
            }
        }
    }

    /// <summary>
    /// Returns null here; ABS_SystemOfMap and ABS_SystemOfVector override it with their stored
    /// items, and both walkers in this class read their input from that override.
    /// </summary>
    public virtual List<ABS_SystemItemData> getAllData() {
        return null;
    }

    public override void clear()
    {
       
    }

    /// <summary>
    /// Flattens recursively: for [a, G(b, c)], where G is a nested group, the result is [a, b, c];
    /// nested groups never appear in the result, only their leaves, in stored order.
    /// </summary>
    public List<ABS_SystemItemData> getAllDataOfSubItem() {
        List<ABS_SystemItemData> result = new List<ABS_SystemItemData>();
        List<ABS_SystemItemData> _allData = getAllData();
        for (int i = 0; i < _allData.Count; i++) {
            ABS_SystemItemData item = _allData[i];

            if (item is ABS_SystemOfGroup) {
                List<ABS_SystemItemData> _tlist = ((ABS_SystemOfGroup)item).getAllDataOfSubItem();

                for (int j = 0; j < _tlist.Count; j++) {

                    result.Add(_tlist[j]);
                }

            } else {
                result.Add(item);
            }
        }
      
        return result;
    }
}
