/*
 * A list of FileCodeItems that is also a keyed item, so it can serve as a bucket inside
 * FileCodeManage; the default key is "*.*". Bulk BOM changes and status filtering walk it by
 * position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class FileCodeSystem : ABS_SystemOfVector, ABS_SystemItemData
{
	private string key;

	public FileCodeSystem()
	{
		key = "*.*";
	}

	public FileCodeSystem(string _key)
	{
		key = _key;
	}

	public override void putData(ABS_SystemItemData item)
	{
		abs_putData(item);
	}

	public void addFileCodeItem(string path)
	{
		// Only the path is set; hash, size and status stay null.
		FileCodeItem data = new FileCodeItem(path);
		putData(data);
	}

	public void addFileCodeItemOfList(string[] path)
	{
		for (int i = 0; i < path.Length; i++)
		{
			addFileCodeItem(path[i]);
		}
	}

	public FileCodeItem getFileCodeItemOfIndex(int index)
	{
		return (FileCodeItem)getItemOfIndex(index);
	}

	public FileCodeItem getFileCodeItemOfKey(string key)
	{
		return (FileCodeItem)getItemOfKey(key);
	}

	public string getKey()
	{
		return key;
	}

	public string getMessage()
	{
		string text = "扩展名" + key + "\r\n" + getBaseMessage();
		return text;
	}

	public void addBomLogic()
	{
		// Each item writes its own .bak beside its source file; the sources are not changed.
		for (int i = 0; i < size(); i++)
		{
			getFileCodeItemOfIndex(i).addBom();
		}
	}

	public void removeBomLogic()
	{
		for (int i = 0; i < size(); i++)
		{
			getFileCodeItemOfIndex(i).removeBom();
		}
	}

	public List<FileCodeItem> getFileCodeItemOfSta(string sta, string endName)
	{
		List<FileCodeItem> list = new List<FileCodeItem>();
		for (int i = 0; i < size(); i++)
		{
			FileCodeItem fileCodeItemOfIndex = getFileCodeItemOfIndex(i);
			if (fileCodeItemOfIndex.isSta(sta))
			{
				// A null endName skips the suffix test. With sta "NEED_UPDATE" and ".lua", only
				// Lua files awaiting update are returned.
				if (endName != null)
				{
					if (fileCodeItemOfIndex.filePath.EndsWith(endName))
					{
						list.Add(fileCodeItemOfIndex);
					}
				}
				else
				{
					list.Add(fileCodeItemOfIndex);
				}
			}
		}
		return list;
	}
}
