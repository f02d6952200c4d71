/*
 * String-keyed vector with typed accessors. Int keys become their decimal string, so 7 looks up
 * "7", and the KeyValue getters cast whatever is found.
 */
using UnityEngine;
public class DefaultSystemOfVector : ABS_SystemOfVector
{
	public override void putData(ABS_SystemItemData data)
	{
		// The type test fails only for null, so null items are dropped silently.
		if (data is ABS_SystemItemData)
		{
			abs_putData(data);
		}
	}

	public ABS_SystemItemData getSystemItemDataOfKey(string key)
	{
		return getItemOfKey(key);
	}

	public ABS_SystemItemData getSystemItemDataOfKey(int key)
	{
		return getItemOfKey(key.ToString());
	}

	public ABS_SystemItemData getSystemItemDataOfIndex(int index)
	{
		return getItemOfIndex(index);
	}

	public KeyValue getKeyValueOfKey(string key)
	{
		return (KeyValue)getItemOfKey(key);
	}

	public KeyValue getKeyValueOfKey(int key)
	{
		return (KeyValue)getItemOfKey(key.ToString());
	}

	public KeyValue getKeyValueOfIndex(int index)
	{
		return (KeyValue)getItemOfIndex(index);
	}
}
