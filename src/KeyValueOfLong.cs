/*
 * Long-keyed twin of KeyValue, with the same text-stored value and typed getters; int keys widen
 * to long.
 */
using UnityEngine;
public class KeyValueOfLong : ABS_SystemItemDataOfLong
{
	private long key;

	private string value;

	private GameObject objectValue;

	public KeyValueOfLong(int _key, int _value)
	{
		key = _key;
		this.value = _value.ToString();
	}

	public KeyValueOfLong(int _key, string _value)
	{
		key = _key;
		this.value = _value;
	}

	public KeyValueOfLong(long _key, long _value)
	{
		key = _key;
		this.value = _value.ToString();
	}

	public KeyValueOfLong(int _key, bool _value)
	{
		key = _key;
		setValue(_value);
	}

	public KeyValueOfLong(string _key, string _value)
	{
		// long.Parse throws on non-numeric or out-of-range key text, so no item is built.
		key = long.Parse(_key);
		this.value = _value;
	}

	public KeyValueOfLong(long _key, GameObject _value)
	{
		key = _key;
		objectValue = _value;
	}

	public long getKey()
	{
		return key;
	}

	public void addValueOfInt()
	{
		// Same counting rule as KeyValue: a null value becomes "1", and any other value must parse
		// as an int.
		if (this.value == null)
		{
			this.value = "1";
			return;
		}
		int num = getValueOfInt();
		num++;
		setValue(num);
	}

	public string getMessage()
	{
		return key + ":" + this.value;
	}

	public string getValue()
	{
		return this.value;
	}

	public bool getValueOfBool()
	{
		return bool.Parse(this.value);
	}

	public long getValueOfLong()
	{
		return long.Parse(this.value);
	}

	public int getValueOfInt()
	{
		// Uses int.Parse, so a value stored from a long beyond the int range throws here;
		// getValueOfLong reads it.
		return int.Parse(this.value);
	}

	public GameObject getValueOfGameObject()
	{
		return objectValue;
	}

	public void setValue(bool _value)
	{
		this.value = _value.ToString();
	}

	public void setValue(int _value)
	{
		this.value = _value.ToString();
	}
}
