/*
 * Diagnostics for files under the app content path. Static helpers build paths from
 * LuaFramework.Util.AppContentPath. startTest runs a coroutine that tries three relative paths in
 * turn. Each step is logged at once and also collected in the shared readFileStr buffer, which
 * printReadStreamSb logs again later.
 */
using UnityEngine;
using System.Collections;

public class GzNodeTestStreaming : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so if several components exist the last one to wake is kept.
    /// </summary>
    public static GzNodeTestStreaming instance=null;

    /// <summary>
    /// Static, so every instance shares it; testStreamFile clears it at the start of each run.
    /// </summary>
    public static StringBuffer readFileStr = new StringBuffer();

    public void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// Only assembles the text and the files.txt path; it does not check whether the file exists.
    /// </summary>
    public static string getStreamingMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("显示streaming信息");
        sb.append("stream地址" + getStreamPath());
        sb.append("files文件是否存在");
        string fileName = "files.txt";
        string filePath = getStreamPath() + fileName;
        sb.append("filePath = " + filePath);
		return sb.getMessage();
	}

    public static string getFilesPath()
    {
        string fileName = "files.txt";
        return getStreamPath() + fileName;
    }



    public static string getStreamPath()
	{
		return LuaFramework.Util.AppContentPath();
	}
#region 读取流里的文件
    public void startTest()
    {
        // StartCoroutine ties the run to this component, so its GameObject must be active and the
        // run stops if the object is deactivated or destroyed.
        StartCoroutine(testStreamFile());
    }
    IEnumerator testStreamFile()
    {
        readFileStr.clear();
        addReadStreamSb("testStreamFile start");
        string[] filePaths = new string[] { "files.txt",  "lua/event", "prefab/prefab.gzip"
        
		};
        addReadStreamSb("共有" + filePaths.Length + "个要尝试的文件");
        for (int i = 0; i < filePaths.Length; i++)
        {
            string fileInPath = getStreamPath()  +  filePaths[i];
            addReadStreamSb("第"+i +"个文件是" +filePaths[i]);
            addReadStreamSb("绝对地址为" + fileInPath 
            );

            if (Application.platform == RuntimePlatform.Android)
            {

                addReadStreamSb("是安卓平台");
                // On Android each file is requested with WWW and awaited. A failure is logged and
                // the loop continues with the next path.
                WWW www = new WWW( fileInPath);

                yield return www;

                if (www.error == null)
                {
                    if (www.isDone)
                    {
                        addReadStreamSb("读取文件完成" + www.size);
                    }
                    // Waits one extra frame after a successful read before moving on.
                    yield return 0;
                }
                else
                {
                    Debug.LogError("读取文件失败" +  www.error);
                    
                }
            }
            else
            {
                addReadStreamSb("非安卓平台");
            }
            // Waits for the end of the frame after each file on every platform.
            yield return new WaitForEndOfFrame();
           
        }
        addReadStreamSb("所有文件读取完成");


    }


    public void addReadStreamSb(string str)
    {
        // Logging each line immediately keeps progress visible even if the coroutine stops early.
        Debug.LogError(str);
        readFileStr.append(str);

    }

    public void printReadStreamSb()
    {
        Debug.LogError(readFileStr.getMessage());
        Debug.LogError(readFileStr.getMessageOfNotChange());
    }
#endregion

}
