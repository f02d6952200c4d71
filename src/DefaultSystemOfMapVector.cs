/*
 * Mirrors each item into a vector and a map so it can be read by position or by string key;
 * putData is the only path that fills both.
 */
using UnityEngine;
public class DefaultSystemOfMapVector : ABS_SystemOfGroup
{
	private DefaultSystemOfVector list = new DefaultSystemOfVector();

	private DefaultSystemOfMap map = new DefaultSystemOfMap();

	public void putData(ABS_SystemItemData data)
	{
		list.putData(data);
		map.putData(data);
	}

	public ABS_SystemItemData getSystemItemDataOfKey(string key)
	{
		return map.getSystemItemDataOfKey(key);
	}

	public ABS_SystemItemData getSystemItemDataOfIndex(int index)
	{
		return list.getSystemItemDataOfIndex(index);
	}

	/// <summary>
	/// The cast throws if the item is not a KeyValue; a null result passes through.
	/// </summary>
	public KeyValue getKeyValueOfKey(string key)
	{
		return (KeyValue)getSystemItemDataOfKey(key);
	}

	public KeyValue getKeyValueOfKey(int key)
	{
		return (KeyValue)getSystemItemDataOfKey(key.ToString());
	}

	public KeyValue getKeyValueOfIndex(int index)
	{
		return (KeyValue)getSystemItemDataOfIndex(index);
	}

	public int size()
	{
		return list.size();
	}
}
