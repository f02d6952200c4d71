/*
 * Concrete map of long keys: putData replaces same-key items, and lookups return null when a key
 * is absent.
 */
using UnityEngine;
public class DefaultSystemOfMapOfLong : ABS_SystemOfMapOfLong
{
	public override void putData(ABS_SystemItemDataOfLong data)
	{
		abs_putData(data);
	}

	public ABS_SystemItemDataOfLong getSystemItemDataOfKey(long key)
	{
		return getItemOfKey(key);
	}
}
