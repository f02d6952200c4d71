/*
 * Defines two data carriers: ThreadEvent pairs a string key with a parameter list, and NotiData
 * pairs an event name with one parameter.
 */
using System.Collections.Generic;
using System.Security;
using System.Runtime;
using System.Net.Sockets;
using LuaInterface;
using LuaFramework;

public class ThreadEvent
{
    public string Key;
    public List<object> evParams = new List<object>();
}

public class NotiData
{
    public string evName;
    public object evParam;
    public NotiData(string name, object param)
    {
        this.evName = name;
        this.evParam = param;
    }
}
