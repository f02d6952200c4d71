/*
 * Sorts orderable items by getIndex into a new list, leaving the input list untouched.
 */
using System.Collections.Generic;
public class OrderByFunction
{
	public static List<ABS_OrderByItem> orderByOfNewData(List<ABS_OrderByItem> lst)
	{
		List<ABS_OrderByItem> list = new List<ABS_OrderByItem>();
		bool flag = false;
		// Walking backwards and inserting before the first strictly greater index reverses ties:
		// indexes [2a, 1, 2b] give [1, 2b, 2a].
		for (int num = lst.Count - 1; num >= 0; num--)
		{
			ABS_OrderByItem aBS_OrderByItem = lst[num];
			flag = false;
			for (int i = 0; i < list.Count; i++)
			{
				ABS_OrderByItem aBS_OrderByItem2 = list[i];
				if (aBS_OrderByItem2.getIndex() > aBS_OrderByItem.getIndex())
				{
					list.Insert(i, aBS_OrderByItem);
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				list.Add(aBS_OrderByItem);
			}
		}
		return list;
	}
}
