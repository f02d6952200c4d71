/*
 * A keyed counter with a type tag. GzProcessFlag stores one under KEY_ONLY_ONE_UPDATE_TIPS and
 * allows update tips only while isZero holds. Its AddValueOfKey calls addValue to advance the
 * counter, and clear returns it to zero.
 */
using UnityEngine;

/// <summary>
/// 枚举标记.
/// </summary>

public class GzProcessItem {

	private GZP_Type valueType;
	/// <summary>
	/// The key.
	/// </summary>
	public string key ;

	private int theValue;

	public int TheValue
	{
		set{ theValue = value;}
		get{return theValue;}
	}

	public GzProcessItem(GZP_Type _valueType,string _key)
	{
		this.valueType = _valueType;
		this.key = _key;
	}


	public static GzProcessItem GetIntItem(string _key)
	{
		return new GzProcessItem (GZP_Type.T_INT, _key);

	}


	public static GzProcessItem GetBooltem(string _key)
	{
		return new GzProcessItem (GZP_Type.T_BOOL, _key);
	}


	public bool isBigOne()
	{
		return theValue > 1;
	}

	public bool isZero()
	{
		return theValue == 0;
	}

	public void addValue()
	{
		theValue ++;
	}

	public void clear()
	{
		theValue = 0;
	}

}
