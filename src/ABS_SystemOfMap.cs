/*
 * Keeps items in a string-keyed dictionary, one item per key, for subclasses that decide in
 * putData how items arrive. abs_putData replaces any item with the same key, lookups and removals
 * go by key, and numeric keys are turned into strings first. getAllData copies the dictionary
 * values into a new list, getAllDataOfOrderBy hands the ABS_OrderByItem entries to
 * OrderByFunction, and getBaseMessage builds a text dump from one of these two lists.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 基础类型,做排序
/// </summary>
public abstract class ABS_SystemOfMap : ABS_SystemOfGroup
{

    /// <summary>
    /// 系统名字
    /// </summary>
    private string systemName = "系统";

    public abstract void putData(ABS_SystemItemData data);

    private Dictionary<string, ABS_SystemItemData> datas = new Dictionary<string, ABS_SystemItemData>();

    public ABS_SystemOfMap()
    {

    }

    public ABS_SystemOfMap(string name)
    {
        systemName = name;
    }


    public static readonly string SPACE_OF_BATTLE_ROLE_EVENT = "\t\t";

    /// <summary>
    /// Null data is ignored. Removing before Add makes a repeated key replace the old item instead
    /// of throwing, so the last item put for a key wins.
    /// </summary>
    protected void abs_putData(ABS_SystemItemData data)
    {
        if (data != null)
        {
            datas.Remove(data.getKey());
            datas.Add(data.getKey(), data);
        }
    }

    public virtual ABS_SystemItemData removeOfKey(string key)
    {
        return removeOfKeyLogic(key);
    }

    /// <summary>
    /// Returns the removed item, or null when the key was absent; Dictionary.Remove on a missing
    /// key does nothing.
    /// </summary>
    protected ABS_SystemItemData removeOfKeyLogic(string key)
    {
        ABS_SystemItemData result = getItemOfKey(key);
        datas.Remove(key);
        return result;
    }


    protected ABS_SystemItemData getItemOfKey(string key)
    {
        if (datas.ContainsKey(key))
        {
            return datas[key];
        }
        return null;
    }

    /// <summary>
    /// Numeric overloads look up the decimal string, so key 42 matches an item whose getKey returns
    /// "42".
    /// </summary>
    protected ABS_SystemItemData getItemOfKey(int key)
    {
        return getItemOfKey(key.ToString());
    }
    protected ABS_SystemItemData getItemOfKey(long key) {
        return getItemOfKey(key.ToString());
    }

    public override void clear()
    {
        datas.Clear();
    }

    /// <summary>
    /// Builds a fresh list on each call, so callers may change it without touching the dictionary;
    /// its order is the dictionary's enumeration order.
    /// </summary>
    public override List<ABS_SystemItemData> getAllData()
    {
        List<ABS_SystemItemData> _result = new List<ABS_SystemItemData>();
        foreach (ABS_SystemItemData item in datas.Values)
        {
            _result.Add(item);
        }
        return _result;
    }

    /// <summary>
    /// Only items implementing ABS_OrderByItem are passed on and returned, so the result can be
    /// shorter than size(); when there are none it falls back to the full getAllData list.
    /// </summary>
    public List<ABS_SystemItemData> getAllDataOfOrderBy()
    {
        List<ABS_OrderByItem> _tlist = getOrderByList();
        List<ABS_SystemItemData> result = new List<ABS_SystemItemData>();
        List<ABS_OrderByItem> _rlist = new List<ABS_OrderByItem>();
        if (_tlist.Count > 0)
        {
            _rlist = OrderByFunction.orderByOfNewData(_tlist);
            _tlist.Clear();
            for (int i = 0; i < _rlist.Count; i++)
            {
                result.Add((ABS_SystemItemData)_rlist[i]);
            }
        }
        else
        {
            return getAllData();
        }

        return result;
    }


    List<ABS_OrderByItem> getOrderByList()
    {
        List<ABS_OrderByItem> _tlist = new List<ABS_OrderByItem>();
        List<ABS_SystemItemData> _ttdatas = getAllData();
        for (int i = 0; i < _ttdatas.Count; i++)
        {
            if (_ttdatas[i] is ABS_OrderByItem)
            {
                _tlist.Add(((ABS_OrderByItem)_ttdatas[i]));
            }
        }
        return _tlist;
    }

    public int size()
    {
        return datas.Count;
    }

    public string getBaseMessage() {
        string _temp =  getBaseMessage(null);
        return _temp;
    }

    public string getBaseMessage(string space)
    {
       
        StringBuffer _tsb = StringBuffer.getStringBufferOfGetMessage();
        _tsb.setSpace(space);
        _tsb.append("显示" + systemName + "信息");
        List<ABS_SystemItemData> _tdatas = getAllDataOfOrderBy();
        // When some items are not ABS_OrderByItem the ordered list is short, so the dump uses the
        // full list instead: with 3 items of which 2 are orderable, 2 != 3 selects getAllData.
        if (_tdatas.Count != size())
        {
            _tdatas = getAllData();
        }
        int _size = _tdatas.Count;
        _tsb.append("共" + _size + "个项");
        for (int i = 0; i < _size; i++)
        {
            // Each line is prefixed with space; a null space concatenates as an empty string, and
            // item numbers start at 0.
            _tsb.append(space+"第" + i + "项的信息是" + _tdatas[i].getMessage());
        }
        return _tsb.getMessage();
    }

    public string SystemName
    {
        get
        {
            return systemName;
        }
        set
        {
            systemName = value;
        }
    }


    public bool isContainsKey(string key)
    {
        return datas.ContainsKey(key);
    }
   
}
