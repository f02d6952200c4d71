using UnityEngine;

public class GzNet {




	public GzNet()
	{

	}

	/// <summary>
	/// Call the specified netKey, param, luaClass and luaFun.
	/// </summary>
	/// <param name="netKey">Net key.</param>
	/// <param name="param">Parameter.</param>
	/// <param name="luaClass">Lua class.</param>
	/// <param name="luaFun">Lua fun.</param>
	public static void Call(NetConfig.HttpTaskType netKey,JsonObject param,string luaClass,string luaFun)
	{


		// Every call routes through gzHandler with an empty third argument, so replies go to the
		// named script function.
		Singleton<NetManager>.Instance.call (netKey, param, string.Empty, GzHandlerParam.getGzHandle (new NetManager.EventHandler (GzNet.gzHandler), luaClass, luaFun));


	}
		
	public static void Call(int netKey,JsonObject param,string luaClass,string luaFun)
	{
		
		Singleton<NetManager>.Instance.callOfInt (netKey, param, string.Empty, GzHandlerParam.getGzHandle (new NetManager.EventHandler (GzNet.gzHandler), luaClass, luaFun));
		
	}
	
	public static void gzHandler(NetData netData)
	{
		// Both names must be present; a reply with either missing is dropped silently.
		if (netData.luaClass != null && netData.luaFun != null) {


			LuaFramework.Util.CallMethod (netData.luaClass, netData.luaFun, new object[]{ netData } );

		}
	}
}
