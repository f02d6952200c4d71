/*
 * Stores long-keyed items in a dictionary, one item per key, with lookup, removal and a text
 * report. Subclasses implement putData, usually through abs_putData. getAllData gives a listing in
 * dictionary order, and getAllDataOfOrderBy sorts the items that carry an index. getBaseMessage
 * chooses between the two so that every stored item is reported.
 */
using System.Collections.Generic;
using UnityEngine;
public abstract class ABS_SystemOfMapOfLong : ABS_SystemOfGroupOfLong
{
	public abstract void putData(ABS_SystemItemDataOfLong data);

	public static readonly string SPACE_OF_BATTLE_ROLE_EVENT = "\t\t";

	/// <summary>
	/// Label printed in the getBaseMessage header; the name constructor and SystemName overwrite
	/// it.
	/// </summary>
	private string systemName = "系统";

	private Dictionary<long, ABS_SystemItemDataOfLong> datas = new Dictionary<long, ABS_SystemItemDataOfLong>();

	public ABS_SystemOfMapOfLong()
	{
	}

	public ABS_SystemOfMapOfLong(string name)
	{
		systemName = name;
	}

	protected void abs_putData(ABS_SystemItemDataOfLong data)
	{
		if (data != null)
		{
			// Removing first lets a repeated key replace the old item instead of making Add throw;
			// removing an absent key does nothing.
			datas.Remove(data.getKey());
			datas.Add(data.getKey(), data);
		}
	}

	public virtual ABS_SystemItemDataOfLong removeOfKey(long key)
	{
		return removeOfKeyLogic(key);
	}

	protected ABS_SystemItemDataOfLong removeOfKeyLogic(long key)
	{
		// Returns the removed item, or null when the key was absent.
		ABS_SystemItemDataOfLong itemOfKey = getItemOfKey(key);
		datas.Remove(key);
		return itemOfKey;
	}

	protected ABS_SystemItemDataOfLong getItemOfKey(long key)
	{
		if (datas.ContainsKey(key))
		{
			return datas[key];
		}
		return null;
	}

	public override void clear()
	{
		datas.Clear();
	}

	public override List<ABS_SystemItemDataOfLong> getAllData()
	{
		// Builds a new list on each call, in dictionary enumeration order, so callers may change
		// it without touching the store.
		List<ABS_SystemItemDataOfLong> list = new List<ABS_SystemItemDataOfLong>();
		foreach (ABS_SystemItemDataOfLong value in datas.Values)
		{
			list.Add(value);
		}
		return list;
	}

	public List<ABS_SystemItemDataOfLong> getAllDataOfOrderBy()
	{
		// Only items implementing ABS_OrderByItem are sorted and returned, and the rest are
		// dropped. When there are none at all, the unsorted listing is returned instead.
		List<ABS_OrderByItem> orderByList = getOrderByList();
		List<ABS_SystemItemDataOfLong> list = new List<ABS_SystemItemDataOfLong>();
		List<ABS_OrderByItem> orderedList = new List<ABS_OrderByItem>();
		if (orderByList.Count > 0)
		{
			orderedList = OrderByFunction.orderByOfNewData(orderByList);
			orderByList.Clear();
			for (int i = 0; i < orderedList.Count; i++)
			{
				list.Add((ABS_SystemItemDataOfLong)orderedList[i]);
			}
		}
		else
		{
			return getAllData();
		}
		return list;
	}

	private List<ABS_OrderByItem> getOrderByList()
	{
		List<ABS_OrderByItem> list = new List<ABS_OrderByItem>();
		List<ABS_SystemItemDataOfLong> allData = getAllData();
		for (int i = 0; i < allData.Count; i++)
		{
			if (allData[i] is ABS_OrderByItem)
			{
				list.Add((ABS_OrderByItem)allData[i]);
			}
		}
		return list;
	}

	public int size()
	{
		return datas.Count;
	}

	public string getBaseMessage()
	{
		string baseMessage = getBaseMessage(null);
		// When this flag is set, the report is also logged as an error.
		if (LogManage.PUBLIC_EDITION_NOT_SHOW)
		{
			Debug.LogError(baseMessage);
		}
		return baseMessage;
	}

	public string getBaseMessage(string space)
	{
		StringBuffer stringBufferOfGetMessage = StringBuffer.getStringBufferOfGetMessage();
		stringBufferOfGetMessage.setSpace(space);
		stringBufferOfGetMessage.append("显示" + systemName + "信息");
		List<ABS_SystemItemDataOfLong> allDataOfOrderBy = getAllDataOfOrderBy();
		// If some items carry no index, the sorted list is shorter than size, so the full unsorted
		// listing is used to keep every item in the report.
		if (allDataOfOrderBy.Count != size())
		{
			allDataOfOrderBy = getAllData();
		}
		int count = allDataOfOrderBy.Count;
		stringBufferOfGetMessage.append("共" + count + "个项");
		for (int i = 0; i < count; i++)
		{
			stringBufferOfGetMessage.append(space + "第" + i + "项的信息是" + allDataOfOrderBy[i].getMessage());
		}
		return stringBufferOfGetMessage.getMessage();
	}

	public string SystemName
	{
		get
		{
			return systemName;
		}
		set
		{
			systemName = value;
		}
	}

	public bool isContainsKey(long key)
	{
		bool result = false;
		if (datas.ContainsKey(key))
		{
			result = true;
		}
		return result;
	}
}
