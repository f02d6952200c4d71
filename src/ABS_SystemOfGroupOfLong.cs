/*
 * Base for containers of long-keyed items that can hold other containers. Both helpers walk
 * whatever getAllData returns, which is null until a subclass overrides it.
 */
using System.Collections.Generic;
using UnityEngine;
public class ABS_SystemOfGroupOfLong : ABS_BaseSystemOfGroup
{
	public void clearAllDataOfGroup()
	{
		// Clears each direct child that is a group. It leaves alone this group's own list and any
		// non-group items.
		List<ABS_SystemItemDataOfLong> list = getAllData();
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] is ABS_SystemOfGroupOfLong)
			{
				((ABS_SystemOfGroupOfLong)list[i]).clear();
			}
		}
	}

	public virtual List<ABS_SystemItemDataOfLong> getAllData()
	{
		return null;
	}

	public override void clear()
	{
	}

	public List<ABS_SystemItemDataOfLong> getAllDataOfSubItem()
	{
		List<ABS_SystemItemDataOfLong> list = new List<ABS_SystemItemDataOfLong>();
		// Recurses depth first and keeps only leaves: [a, group[b, c], d] yields [a, b, c, d].
		List<ABS_SystemItemDataOfLong> allData = getAllData();
		for (int i = 0; i < allData.Count; i++)
		{
			ABS_SystemItemDataOfLong aBS_SystemItemDataOfLong = allData[i];
			if (aBS_SystemItemDataOfLong is ABS_SystemOfGroupOfLong)
			{
				List<ABS_SystemItemDataOfLong> subItems = ((ABS_SystemOfGroupOfLong)aBS_SystemItemDataOfLong).getAllDataOfSubItem();
				for (int j = 0; j < subItems.Count; j++)
				{
					list.Add(subItems[j]);
				}
			}
			else
			{
				list.Add(aBS_SystemItemDataOfLong);
			}
		}
		return list;
	}
}
