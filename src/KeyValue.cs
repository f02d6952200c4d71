/*
 * String key and value pair. Numeric and bool inputs are stored as text and parsed back by the
 * typed getters, while the GameObject form leaves the text value null.
 */
using UnityEngine;
public class KeyValue : ABS_SystemItemData
{
	private string key;

	private string value;

	private GameObject objectValue;

	public KeyValue(int _key, int _value)
	{
		key = _key.ToString();
		this.value = _value.ToString();
	}

	public KeyValue(int _key, string _value)
	{
		key = _key.ToString();
		this.value = _value;
	}

	public KeyValue(long _key, long _value)
	{
		key = _key.ToString();
		this.value = _value.ToString();
	}

	public KeyValue(long _key, int _value)
	{
		key = _key.ToString();
		this.value = _value.ToString();
	}

	public KeyValue(int _key, bool _value)
	{
		key = _key.ToString();
		setValue(_value);
	}

	public KeyValue(string _key, string _value)
	{
		key = _key;
		this.value = _value;
	}

	public KeyValue(string _key, GameObject _value)
	{
		key = _key;
		objectValue = _value;
	}

	public string getKey()
	{
		return key;
	}

	/// <summary>
	/// A null value starts at "1". Otherwise "4" is parsed, incremented and stored as "5", and
	/// non-numeric text throws.
	/// </summary>
	public void addValueOfInt()
	{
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
		// Reports as key:value, so 3 and 7 give "3:7".
		return key + ":" + this.value;
	}

	public string getValue()
	{
		return this.value;
	}

	public bool getValueOfBool()
	{
		// Accepts the "True" or "False" text written by setValue(bool), ignoring case.
		return bool.Parse(this.value);
	}

	public long getValueOfLong()
	{
		return long.Parse(this.value);
	}

	public int getValueOfInt()
	{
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
