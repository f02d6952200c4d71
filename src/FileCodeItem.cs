/*
 * Describes one file by its relative path, with hash, size and status fields. As a download entry
 * it writes itself to a pipe-separated line and parses one back. It also picks the plain or .gzip
 * variant and tracks progress through status strings in fileSta. As a scanned source file it reads
 * its bytes to test for, add or strip a UTF-8 byte order mark, writing the result to a .bak file.
 */
using System;
using System.IO;
using UnityEngine;
using LuaFramework;
public class FileCodeItem : ABS_SystemItemData
{
	public const int FT_DEFAULT = 0;

	public const int FT_BUNDLE = 1;

	public const int FT_LUA = 2;

	public const string CT_UTF = "UTF";

	public const string CT_OTHER = "not utf";

	public string filePath;

	public string md5;

	public string zipMd5;

	public string size;

	public string zipSize;

	public int fileType;

	public string fileSta;

	public string oldmd5 = NOT_MD5;

	public static readonly string PREFAB_FILE_TYPE = "prefab";

	public static readonly string NOT_MD5 = "notmd5";

	public FileCodeItem(string _path)
	{
		filePath = _path;
	}

	public static FileCodeItem GetFileCodeItem(string path, string md5, long size, long zipSize, string fileStr, string zipMd5)
	{
		return new FileCodeItem(path)
		{
			md5 = md5,
			size = size.ToString(),
			zipSize = zipSize.ToString(),
			fileSta = fileStr,
			zipMd5 = zipMd5
		};
	}

	public string getDirectoryName()
	{
		return Path.GetDirectoryName(filePath);
	}

	public string getMessage()
	{
		return "路径" + filePath;
	}

	public string getKey()
	{
		return filePath;
	}

	public string getExtName()
	{
		// Returns the text after the last dot, so "lua/a.b.lua" gives "lua". With no dot the index
		// is -1 and the whole path comes back.
		int num = filePath.LastIndexOf(".");
		return filePath.Substring(num + 1, filePath.Length - num - 1);
	}

	public string getFileName()
	{
		int dotIndex = filePath.LastIndexOf(".");
		// Splits on backslashes only: "dir\x.lua" gives slash 3 and dot 5, so Substring(4, 1)
		// returns "x".
		int slashIndex = filePath.LastIndexOf("\\");
		if (dotIndex < 0)
		{
			return filePath.Substring(slashIndex + 1, filePath.Length - slashIndex - 1);
		}
		return filePath.Substring(slashIndex + 1, dotIndex - slashIndex - 1);
	}

	public void checkFileType()
	{
		if (filePath.StartsWith("prefab"))
		{
			fileType = 1;
		}
		else if (filePath.StartsWith("lua"))
		{
			fileType = 2;
		}
		else
		{
			fileType = 0;
		}
	}

	public bool isBundle()
	{
		// A bundle is any .unity3d file or any path with the prefab prefix.
		return filePath.EndsWith(".unity3d") || filePath.StartsWith("prefab");
	}

	public bool isUTF()
	{
		byte[] array = File.ReadAllBytes(filePath);
		int num = array.Length;
		// Checks for the three-byte UTF-8 byte order mark at the start; a file shorter than three
		// bytes counts as not UTF.
		if (num >= 3 && array[0] == 239 && array[1] == 187 && array[2] == 191)
		{
			return true;
		}
		return false;
	}

	public void addBom()
	{
		byte[] array = File.ReadAllBytes(filePath);
		// The .bak name drops the extension, so dir\x.lua becomes dir\x.bak; the source file
		// itself is not written.
		string text = getDirectoryName() + "\\" + getFileName() + ".bak";
		MemoryStream memoryStream = new MemoryStream();
		memoryStream.WriteByte(239);
		memoryStream.WriteByte(187);
		memoryStream.WriteByte(191);
		memoryStream.Write(array, 0, array.Length);
		if (File.Exists(text))
		{
			File.Delete(text);
		}
		Debug.LogError(text);
		File.WriteAllBytes(text, memoryStream.ToArray());
		memoryStream.Close();
	}

	public void removeBom()
	{
		byte[] array = File.ReadAllBytes(filePath);
		string text = getDirectoryName() + "\\" + getFileName() + ".bak";
		int num = array.Length;
		// Only files that start with the mark produce a .bak, which holds the bytes after it;
		// other files are left alone.
		if (num >= 3 && array[0] == 239 && array[1] == 187 && array[2] == 191)
		{
			MemoryStream memoryStream = new MemoryStream();
			memoryStream.Write(array, 3, array.Length - 3);
			if (File.Exists(text))
			{
				File.Delete(text);
			}
			Debug.LogError(text);
			File.WriteAllBytes(text, memoryStream.ToArray());
			memoryStream.Close();
		}
	}

	public string getDownLoadPath()
	{
		if (beGzip())
		{
			return filePath + ".gzip";
		}
		return filePath;
	}

	/// <summary>
	/// Parses the size string that matches the download path; int.Parse throws if that string is
	/// null or not numeric.
	/// </summary>
	public int getNeedDownloadSize()
	{
		int result = 0;
		if (beGzip())
		{
			result = int.Parse(zipSize);
		}
		else
		{
			result = int.Parse(size);
		}
		return result;
	}

	/// <summary>
	/// True only when GzHotUpdateConst.RUN_BUNDLE_ZIP is set and this file is a bundle.
	/// </summary>
	public bool beGzip()
	{
		if (!GzHotUpdateConst.RUN_BUNDLE_ZIP)
		{
			return false;
		}
		return isBundle();
	}

	public void clearAllSta()
	{
		oldmd5 = NOT_MD5;
	}

	public string GetWriteContent()
	{
		// Writes six fields in fixed order, read back by Parse:
		// path|md5|size|zipSize|fileSta|zipMd5.
		return filePath + "|" + md5 + "|" + size + "|" + zipSize + "|" + fileSta + "|" + zipMd5;
	}

	public static FileCodeItem Parse(string str)
	{
		// Assigns fields by position; a four-field line leaves fileSta and zipMd5 null.
		string[] array = str.Split('|');
		FileCodeItem fileCodeItem = new FileCodeItem(array[0]);
		fileCodeItem.md5 = array[1];
		fileCodeItem.size = array[2];
		fileCodeItem.zipSize = array[3];
		if (array.Length >= 5)
		{
			fileCodeItem.fileSta = array[4];
			fileCodeItem.zipMd5 = array[5];
		}
		return fileCodeItem;
	}

	public long GetFileSize()
	{
		// Unlike getNeedDownloadSize, this picks zipSize for every bundle, whether or not bundle
		// zipping is on.
		if (isBundle())
		{
			return long.Parse(zipSize);
		}
		return long.Parse(size);
	}

	public void SetStaNeedUpdate()
	{
		// Status lives as plain strings in fileSta. Each setter here pairs with an is...Sta check
		// that compares the same text.
		fileSta = "NEED_UPDATE";
	}

	public void SetStaDownloadOver()
	{
		fileSta = "DOWNLOAD_OVER";
	}

	public void SetStaHotUpdate()
	{
		fileSta = "HOT_UPDATE";
	}

	public void SetStaRelease()
	{
		fileSta = "FILE_TYPE_RELEASE";
	}

	public void setCheckData()
	{
		fileSta = "FILE_CHECK_DATA";
	}

	public bool isCheckDataSta()
	{
		return fileSta == "FILE_CHECK_DATA";
	}

	public bool isInitResSta()
	{
		return fileSta == "RES_DATA";
	}

	public bool isNeedDownloadSta()
	{
		return fileSta == "NEED_UPDATE";
	}

	public bool isHotUpdateSta()
	{
		return fileSta == "HOT_UPDATE";
	}

	public bool isDownLoadSta()
	{
		return fileSta == "DOWNLOAD_OVER";
	}

	public bool isReleaseSta()
	{
		return fileSta == "FILE_TYPE_RELEASE";
	}

	public bool isSta(string sta)
	{
		return fileSta == sta;
	}

	public string getLocalFilePath()
	{
		return (Util.DataPath + filePath).Trim();
	}

	public string getLocalDownLoadBundlePath()
	{
		return getLocalFilePath() + ".gzip";
	}

	public void delLocalFile()
	{
		if (File.Exists(getLocalFilePath()))
		{
			File.Delete(getLocalFilePath());
		}
	}

	public void delLocalZipFile()
	{
		if (File.Exists(getLocalDownLoadBundlePath()))
		{
			File.Delete(getLocalDownLoadBundlePath());
		}
	}

	public void delLocalAllFile()
	{
		// Removes both the plain copy and the .gzip copy, each only if present.
		delLocalFile();
		delLocalZipFile();
	}

	public bool isLua()
	{
		return filePath.EndsWith(".lua");
	}

	public bool isPrefab()
	{
		return filePath.StartsWith("prefab");
	}
}
