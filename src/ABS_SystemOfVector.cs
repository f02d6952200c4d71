/*
 * Keeps items in a list that allows duplicate keys, for subclasses that decide in putData how
 * items arrive. abs_putData keeps ABS_OrderByItem entries ordered by getIndex as they are
 * inserted, and other items go to the end. Lookups work by position (shifted by startIndex) or by
 * key, and removals by position, reference or key. getAllData hands out the live list itself, so
 * the ordering and message helpers read and return that same storage.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 基础类型,做排序
/// </summary>
public abstract class ABS_SystemOfVector : ABS_SystemOfGroup
{

    /// <summary>
    /// 开始位置
    /// </summary>
    private int startIndex;

    /// <summary>
    /// 系统名字
    /// </summary>
    protected string systemName;

    public abstract void putData(ABS_SystemItemData data);

    private List<ABS_SystemItemData> datas = new List<ABS_SystemItemData>();


    public ABS_SystemOfVector()
    {

    }

    /// <summary>
    /// 开始位置
    /// </summary>
    /// <param name="_startIndex"></param>
    public ABS_SystemOfVector(int _startIndex) {
        // startIndex only shifts getItemOfIndex; removeOfIndex and the list itself stay
        // zero-based.
        this.startIndex=_startIndex;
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

    protected void abs_putData(ABS_SystemItemData data)
    {

        // A null item is logged and dropped rather than stored.
        if (data == null)
        {
            UnityEngine.Debug.LogError("添加目标时,目标为空,退出");
            return;
        }

        // ABS_OrderByItem entries are inserted before the first entry with a higher index, so
        // equal indices keep insertion order. Stored entries that are not ABS_OrderByItem
        // are skipped in the comparison.
        if (data is ABS_OrderByItem)
        {
            bool _bool = false;
            // Example with stored indices [1, 3, 3]: a new item with index 3 finds no higher index
            // and is appended, giving [1, 3, 3, 3]; one with index 2 is inserted before the first
            // 3.
            for (int i = 0; i < datas.Count; i++)
            {

                if (datas[i] is ABS_OrderByItem && ((ABS_OrderByItem)datas[i]).getIndex() > ((ABS_OrderByItem)data).getIndex())
                {
                    datas.Insert(i, data);
                    _bool = true;
                    break;
                }
            }
            if (!_bool)
            {
                datas.Add(data);
            }
        }
        else
        {
            datas.Add(data);
        }

    }

    public virtual ABS_SystemItemData removeOfIndex(int index)
    {
        return removeOfIndexLogic(index);
    }

    protected ABS_SystemItemData removeOfIndexLogic(int index)
    {
        ABS_SystemItemData result = null;

        // Positions are zero-based list positions without the startIndex offset; an out-of-range
        // index returns null and removes nothing.
        if (datas.Count > index && index >= 0)
        {
            result = datas[index];
            datas.RemoveAt(index);
        }
        return result;
    }

    public virtual void remove(ABS_SystemItemData item)
    {
        // List.Remove matches by Equals and removes only the first occurrence.
        datas.Remove(item);
    }
    public virtual ABS_SystemItemData removeOfKey(string key)
    {
        return removeOfKeyLogic(key);
    }



    /// <summary>
    /// Looks up by the decimal string of key, so 7 matches an item keyed "7".
    /// </summary>
    public virtual ABS_SystemItemData removeOfKey(int key)
    {
        return removeOfKey(key.ToString());
    }

    protected ABS_SystemItemData removeOfKeyLogic(string key)
    {
        ABS_SystemItemData result = getItemOfKey(key);
        // Removes only the first match, which is the item returned.
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].getKey().Equals(key))
            {
                datas.RemoveAt(i);
                break;
            }
        }

        return result;
    }


    protected ABS_SystemItemData getItemOfIndex(int index)
    {
        // Accepts indices from startIndex to startIndex + Count - 1: with startIndex 1 and three
        // items, 1 maps to position 0 and 3 to position 2, while 0 or 4 returns null.
        if (index >= startIndex && index < datas.Count + startIndex)
        {
            return datas[index - startIndex];
        }
        return null;
    }

    protected ABS_SystemItemData getItemOfKey(int key)
    {
        return getItemOfKey(key.ToString());
    }


    protected ABS_SystemItemData getItemOfKey(string key)
    {
        // Returns the first item in list order whose key equals key, or null when none matches.
        for (int i = 0; i < datas.Count; i++)
        {
            ABS_SystemItemData _item = datas[i];
            string _tkey = _item.getKey();
            if (_tkey == null)
            {
                UnityEngine.Debug.LogError(_item.getMessage() + ":key = null");
            }
            if (_tkey.Equals(key))
            {
                return datas[i];
            }
        }
        return null;

    }

    /// <summary>
    /// 根据key值去查询在当前获取不是一个,
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    protected List<ABS_SystemItemData> getItemsOfKey(string key)
    {

        // Unlike getItemOfKey, collects every item with a matching key, in list order; an empty
        // list means no match.
        List<ABS_SystemItemData> result = new List<ABS_SystemItemData>();
        for (int i = 0; i < datas.Count; i++)
        {
            ABS_SystemItemData _item = datas[i];
            string _tkey = _item.getKey();
            if (_tkey.Equals(key))
            {
                result.Add(datas[i]);
            }
        }
        return result;

    }



    /// <summary>
    /// Matches on key, not on reference: a different object with the same key counts as contained.
    /// </summary>
    public bool isContain(ABS_SystemItemData item)
    {
        for (int i = 0; i < datas.Count; i++)
        {
            ABS_SystemItemData _item = datas[i];
            string _tkey = _item.getKey();
            if (_tkey.Equals(item.getKey()))
            {
                return true;
            }
        }

        return false;
    }



    public override void clear()
    {
        datas.Clear();
    }

    /// <summary>
    /// Returns the stored list itself, not a copy; adding to or removing from it changes this
    /// container directly, and clearAllDataOfGroup and getAllDataOfSubItem read it live.
    /// </summary>
    public override List<ABS_SystemItemData> getAllData()
    {
        return datas;
    }

    /// <summary>
    /// Only ABS_OrderByItem entries are passed to OrderByFunction and returned; when there are
    /// none, the live list from getAllData comes back instead of a new one.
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

    public virtual int size()
    {
        return datas.Count;
    }

    /// <summary>
    /// Also writes the dump to the Unity error log when LogManage.PUBLIC_EDITION_NOT_SHOW is true.
    /// </summary>
    public virtual string getBaseMessage()
    {
        string _temp = getBaseMessage(null);
        if (LogManage.PUBLIC_EDITION_NOT_SHOW)
            UnityEngine.Debug.LogError(_temp);
        return _temp;
    }

    public virtual string getBaseMessage(string space)
    {

        StringBuffer _tsb = StringBuffer.getStringBufferOfGetMessage();
        _tsb.setSpace(space);
        _tsb.append("显示" + systemName + "信息");
        List<ABS_SystemItemData> _tdatas = getAllDataOfOrderBy();
        // A short ordered list means some items are not ABS_OrderByItem, so the dump falls back to
        // all items in stored order.
        if (_tdatas.Count != size())
        {
            _tdatas = getAllData();
        }
        int _size = _tdatas.Count;
        _tsb.append("共" + _size + "个项");
        for (int i = 0; i < _size; i++)
        {
            _tsb.append(space+"第" + i + "项的信息是" + _tdatas[i].getMessage());
        }
        return _tsb.getMessage();
    }

}
