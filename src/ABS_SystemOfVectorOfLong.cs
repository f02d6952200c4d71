/*
 * Keeps long-keyed items in a list where keys may repeat and lookups scan from the front. Items
 * that carry an index are inserted in index order as they arrive, and others are appended. Reads
 * by position are shifted by startIndex, while removal by position uses the raw list position. The
 * ordering and report methods work as in the map version.
 */
using System.Collections.Generic;
using UnityEngine;
public abstract class ABS_SystemOfVectorOfLong : ABS_SystemOfGroupOfLong
{
	/// <summary>
	/// Offset used by getItemOfIndex only. With startIndex 1, getItemOfIndex(1) returns the first
	/// item, yet removeOfIndex(1) removes the second.
	/// </summary>
	private int startIndex;

	private List<ABS_SystemItemDataOfLong> datas = new List<ABS_SystemItemDataOfLong>();

	protected string systemName;

	public abstract void putData(ABS_SystemItemDataOfLong data);

	public ABS_SystemOfVectorOfLong()
	{
	}

	public ABS_SystemOfVectorOfLong(int _startIndex)
	{
		startIndex = _startIndex;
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

	protected void abs_putData(ABS_SystemItemDataOfLong data)
	{
		if (data == null)
		{
			Debug.LogError("添加目标时,目标为空,退出");
			return;
		}
		// Compares only against stored items that carry an index; items with no index are
		// passed over.
		if (data is ABS_OrderByItem)
		{
			bool flag = false;
			for (int i = 0; i < datas.Count; i++)
			{
				// Inserting before the first strictly greater index keeps ties in arrival order.
				// With indexes [1, 3], a new 2 lands between them and a new 3 goes after the old
				// 3.
				if (datas[i] is ABS_OrderByItem && ((ABS_OrderByItem)datas[i]).getIndex() > ((ABS_OrderByItem)data).getIndex())
				{
					datas.Insert(i, data);
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				datas.Add(data);
			}
		}
		else
		{
			// Items without an index are appended, so they sit after every item present when they
			// arrive.
			datas.Add(data);
		}
	}

	public virtual ABS_SystemItemDataOfLong removeOfIndex(int index)
	{
		return removeOfIndexLogic(index);
	}

	protected ABS_SystemItemDataOfLong removeOfIndexLogic(int index)
	{
		ABS_SystemItemDataOfLong result = null;
		// Position is zero-based and not shifted by startIndex; an out-of-range position returns
		// null and changes nothing.
		if (datas.Count > index && index >= 0)
		{
			result = datas[index];
			datas.RemoveAt(index);
		}
		return result;
	}

	public virtual void remove(ABS_SystemItemDataOfLong item)
	{
		// List.Remove drops only the first entry equal to item.
		datas.Remove(item);
	}

	public virtual ABS_SystemItemDataOfLong removeOfKey(long key)
	{
		return removeOfKeyLogic(key);
	}

	/// <summary>
	/// Only the first item with the key is removed and later duplicates stay. With no match nothing
	/// changes and null is returned.
	/// </summary>
	protected ABS_SystemItemDataOfLong removeOfKeyLogic(long key)
	{
		ABS_SystemItemDataOfLong itemOfKey = getItemOfKey(key);
		// Searches from the start like getItemOfKey, so the item returned is the one removed.
		for (int num = 0; num < datas.Count; num++)
		{
			if (datas[num].getKey() == key)
			{
				datas.RemoveAt(num);
				break;
			}
		}
		return itemOfKey;
	}

	protected ABS_SystemItemDataOfLong getItemOfIndex(int index)
	{
		// Valid range is startIndex through startIndex + Count - 1. With startIndex 2 and three
		// items, indexes 2 to 4 map to positions 0 to 2.
		if (index >= startIndex && index < datas.Count + startIndex)
		{
			return datas[index - startIndex];
		}
		return null;
	}

	protected ABS_SystemItemDataOfLong getItemOfKey(long key)
	{
		for (int i = 0; i < datas.Count; i++)
		{
			ABS_SystemItemDataOfLong aBS_SystemItemDataOfLong = datas[i];
			long key2 = aBS_SystemItemDataOfLong.getKey();
			if (key2 == key)
			{
				return datas[i];
			}
		}
		return null;
	}

	protected List<ABS_SystemItemDataOfLong> getItemsOfKey(long key)
	{
		// Returns every item with the key in list order, or an empty list.
		List<ABS_SystemItemDataOfLong> list = new List<ABS_SystemItemDataOfLong>();
		for (int i = 0; i < datas.Count; i++)
		{
			ABS_SystemItemDataOfLong aBS_SystemItemDataOfLong = datas[i];
			long key2 = aBS_SystemItemDataOfLong.getKey();
			if (key2 == key)
			{
				list.Add(datas[i]);
			}
		}
		return list;
	}

	public bool isContain(ABS_SystemItemDataOfLong item)
	{
		// Matches by key, not by reference, so a different object with the same key counts. item
		// must not be null, because its key is read.
		bool result = false;
		for (int i = 0; i < datas.Count; i++)
		{
			ABS_SystemItemDataOfLong aBS_SystemItemDataOfLong = datas[i];
			long key = aBS_SystemItemDataOfLong.getKey();
			if (key == item.getKey())
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public override void clear()
	{
		datas.Clear();
	}

	public override List<ABS_SystemItemDataOfLong> getAllData()
	{
		// Returns the internal list itself, so any change the caller makes alters the store.
		return datas;
	}

	public List<ABS_SystemItemDataOfLong> getAllDataOfOrderBy()
	{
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

	public virtual int size()
	{
		return datas.Count;
	}

	public virtual string getBaseMessage()
	{
		string baseMessage = getBaseMessage(null);
		if (LogManage.PUBLIC_EDITION_NOT_SHOW)
		{
			Debug.LogError(baseMessage);
		}
		return baseMessage;
	}

	public virtual string getBaseMessage(string space)
	{
		StringBuffer stringBufferOfGetMessage = StringBuffer.getStringBufferOfGetMessage();
		stringBufferOfGetMessage.setSpace(space);
		// systemName has no default here, so a null name prints as empty.
		stringBufferOfGetMessage.append("显示" + systemName + "信息");
		List<ABS_SystemItemDataOfLong> allDataOfOrderBy = getAllDataOfOrderBy();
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
}
