/*
 * Holds the Lua test-mode switch and two overloads for reporting client errors to the UI.
 */
using UnityEngine;

public class GzLuaManager
{
    public const bool IsTest = false;//Lua测试模式
    public GzLuaManager()
	{

	}

    public static void callClientErrorOpenUI(string str, string str2, string e)
    {

    }
    //简化的异常处理，不进行导航重新回到hall等逻辑
    public static void callClientErrorOpenUI(string str, string str2)
    {
        
    }
}
