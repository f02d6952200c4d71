/*
 * A string-keyed vector that can sit inside another group, using its own report as its message.
 */
using UnityEngine;
public class DefaultSystemOfVectorItem : DefaultSystemOfVector, ABS_SystemItemData
{
	private string key;

	public DefaultSystemOfVectorItem(string _key)
	{
		key = _key;
	}

	public string getKey()
	{
		return key;
	}

	public string getMessage()
	{
		return getBaseMessage();
	}
}
