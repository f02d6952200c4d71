/*
 * Inspector-driven debug helper: ticking a checkbox makes the next Update log Lua search-path
 * information from LuaFileUtils.
 */
using UnityEngine;
using LuaInterface;

public class GzLuaMessage : MonoBehaviour
{
    public string findLuaName;
    public bool findLuaLogic;
    public bool printSearchPathMessage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (printSearchPathMessage)
        {
            // The flag is cleared before the call, so each tick produces exactly one log.
            printSearchPathMessage = false;
            getLuaSearchPath();
        }
        if (findLuaLogic)
        {
            findLuaLogic = false;
            findLuaPath();
        }
	}
    /// <summary>
    /// Passes null instead of a Lua name, logs the message at error level and also returns it.
    /// </summary>
    public static string getLuaSearchPath()
    {
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append( LuaFileUtils.Instance.getMessageOfLuaSearchPath(null));
        UnityEngine.Debug.LogError(stringBuffer.getMessage());
        return stringBuffer.getMessage();
    }
    /// <summary>
    /// Same as getLuaSearchPath but queries the name typed into findLuaName.
    /// </summary>
    public string findLuaPath()
    {
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append(LuaFileUtils.Instance.getMessageOfLuaSearchPath(findLuaName));
        UnityEngine.Debug.LogError(stringBuffer.getMessage());
        return stringBuffer.getMessage();
    }
}
