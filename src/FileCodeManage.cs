/*
 * Sorts FileCodeItems into FileCodeSystem buckets keyed by a string and creates a bucket the first
 * time its key is used. The check methods rebuild all buckets from a source list.
 */
using UnityEngine;
public class FileCodeManage : ABS_SystemOfMap
{
	public override void putData(ABS_SystemItemData data)
	{
		abs_putData(data);
	}

	public FileCodeSystem getFileCodeSystemOfKey(string key)
	{
		return (FileCodeSystem)getItemOfKey(key);
	}

	public void putDataOfFileCodeItem(FileCodeItem fileItem, string systemKey)
	{
		FileCodeSystem fileCodeSystem = getFileCodeSystemOfKey(systemKey);
		if (fileCodeSystem == null)
		{
			fileCodeSystem = new FileCodeSystem(systemKey);
			putData(fileCodeSystem);
		}
		fileCodeSystem.putData(fileItem);
	}

	public void putDataOfFileCodeItem(FileCodeItem fileItem)
	{
		// Groups by extension, so a.lua lands in the "lua" bucket.
		putDataOfFileCodeItem(fileItem, fileItem.getExtName());
	}

	public void checkFileOfExtName(FileCodeSystem fileSystem)
	{
		clear();
		for (int i = 0; i < fileSystem.size(); i++)
		{
			FileCodeItem fileCodeItemOfIndex = fileSystem.getFileCodeItemOfIndex(i);
			putDataOfFileCodeItem(fileCodeItemOfIndex);
		}
	}

	public void chekcFileOfUTF(FileCodeSystem fileSystem)
	{
		clear();
		for (int i = 0; i < fileSystem.size(); i++)
		{
			FileCodeItem fileCodeItemOfIndex = fileSystem.getFileCodeItemOfIndex(i);
			// Reads each file from disk and buckets it under the same strings as CT_UTF and
			// CT_OTHER.
			if (fileCodeItemOfIndex.isUTF())
			{
				putDataOfFileCodeItem(fileCodeItemOfIndex, "UTF");
			}
			else
			{
				putDataOfFileCodeItem(fileCodeItemOfIndex, "not utf");
			}
		}
	}
}
