/*
 * Holds a scanned file list and a bucket manager; getAllFile appends matches from every
 * subdirectory without clearing earlier results.
 */
using System.IO;
using UnityEngine;
public class FileCodeTools
{
	public FileCodeManage fileManage = new FileCodeManage();

	public FileCodeSystem fileSystem = new FileCodeSystem();

	public void getAllFile(string path, string extName)
	{
		string[] files = Directory.GetFiles(path, extName, SearchOption.AllDirectories);
		fileSystem.addFileCodeItemOfList(files);
	}
}
