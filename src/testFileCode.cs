/*
 * Editor-driven BOM tool: ticking a flag in the inspector runs its action once on the next Update.
 * The steps build on each other. getAllFile scans, checkFile buckets by BOM, and then addBom and
 * removeBom act on the "not utf" and "UTF" buckets.
 */
using UnityEngine;
public class testFileCode : MonoBehaviour
{
	public bool checkExtName;

	public string path;

	public string extName;

	public bool getAllFile;

	public bool checkFile;

	public bool addBom;

	public bool removeBom;

	private FileCodeTools fct = new FileCodeTools();

	private void Start()
	{
	}

	private void Update()
	{
		if (getAllFile)
		{
			// The flag is cleared before the action runs, so an action that throws is not retried
			// every frame.
			getAllFile = false;
			getAllFileLogic();
		}
		if (checkFile)
		{
			checkFile = false;
			checkFileLogic();
		}
		if (addBom)
		{
			addBom = false;
			addBomLogic();
		}
		if (removeBom)
		{
			removeBom = false;
			removeBomLogic();
		}
	}

	public void getAllFileLogic()
	{
		fct.getAllFile(path, extName);
		Debug.LogError(fct.fileSystem.getMessage());
	}

	public void checkFileLogic()
	{
		fct.fileManage.chekcFileOfUTF(fct.fileSystem);
		Debug.LogError(fct.fileManage.getBaseMessage());
	}

	public void addBomLogic()
	{
		FileCodeSystem fileCodeSystemOfKey = fct.fileManage.getFileCodeSystemOfKey("not utf");
		fileCodeSystemOfKey.addBomLogic();
	}

	public void removeBomLogic()
	{
		FileCodeSystem fileCodeSystemOfKey = fct.fileManage.getFileCodeSystemOfKey("UTF");
		fileCodeSystemOfKey.removeBomLogic();
	}
}
