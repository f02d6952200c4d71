/*
 * Pairs a network callback with a Lua class and function name; Invoke writes the names onto the
 * NetData first, so GzNet.gzHandler can route the response to Lua by them.
 */
using UnityEngine;

public class GzHandlerParam {

	public NetManager.EventHandler handler;
	public  string luaClass;
	public string luaFun;


	public GzHandlerParam()
	{
	}

	public static GzHandlerParam getGzHandle(NetManager.EventHandler handler)
	{
		return new GzHandlerParam(){handler = handler };
	}

	public static GzHandlerParam getGzHandle(NetManager.EventHandler handler,string luaClass,string luaFun)
	{
		return new GzHandlerParam() { handler = handler,luaClass = luaClass,luaFun = luaFun };
	}

	public void Invoke(NetData netData)
	{
		netData.luaClass = luaClass;
		netData.luaFun = luaFun;

		if(handler == null)
		{
			return;
		}

		this.handler (netData);
	}



}
