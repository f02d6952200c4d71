/*
 * Makes the keyed map concrete: putData stores any item through the replace-by-key logic, and the
 * extra overloads wrap string pairs in KeyValue or read items back cast to KeyValue.
 */
using UnityEngine;
/// <summary>
/// 基础类型,做排序
/// </summary>
public class DefaultSystemOfMap : ABS_SystemOfMap
{

    public DefaultSystemOfMap()
    {

    }

    public override void putData(ABS_SystemItemData data)
    {
        abs_putData(data);
    }
    public ABS_SystemItemData getSystemItemDataOfKey(string key)
    {
        return getItemOfKey(key);
    }

    /// <summary>
    /// A missing key gives null; an item that is not a KeyValue makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public KeyValue getKeyValueOfKey(string key)
    {
        return (KeyValue)getItemOfKey(key);
    }

    public KeyValue getKeyValueOfKey(int key)
    {
        return (KeyValue)getItemOfKey(key.ToString());
    }

    /// <summary>
    /// 添加数据
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void putData(string key, string value)
    {

        // The cast selects the ABS_SystemItemData overload, so the pair is stored through
        // abs_putData and replaces any item with the same key.
        putData(new KeyValue(key, value) as ABS_SystemItemData);
    }
}
