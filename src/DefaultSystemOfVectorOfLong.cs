/*
 * Concrete long-keyed vector; startIndex stays zero, so getSystemItemDataOfIndex uses plain
 * zero-based positions, and the type test drops null silently.
 */
using UnityEngine;
public class DefaultSystemOfVectorOfLong : ABS_SystemOfVectorOfLong
{
	public override void putData(ABS_SystemItemDataOfLong data)
	{
		if (data is ABS_SystemItemDataOfLong)
		{
			abs_putData(data);
		}
	}

	public ABS_SystemItemDataOfLong getSystemItemDataOfKey(long key)
	{
		return getItemOfKey(key);
	}

	public ABS_SystemItemDataOfLong getSystemItemDataOfIndex(int index)
	{
		return getItemOfIndex(index);
	}
}
