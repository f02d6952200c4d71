/*
 * Runs the shared start-up after the hot-update step and builds a filtered stack trace for error
 * reporting. StartGame and StartGameOfUpdateFail differ only in the IsHotUpdateOver value. Both
 * then hide the update panel, start the DataManager on the "Data" object and read the release
 * version from Lua. GetStackTraceModelNameLogic sends the filtered trace plus the top UI object's
 * name as an event through GzTK.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class GzLogic{
	public GzLogic ()
	{
	}

	public static void StartGame()
	{
		HotUpdateSta.IsHotUpdateOver = true;//标记这个 IsHotUpdateOver游戏阅读了更新
		HotUpdateUIEvent.hideAll();//隐藏更新面板
		
		//UserDataManager初始化
		UserDataManager_Start();
		
		PublicHotOverToDoLoigc();
	}

	//更新失败
	public static void StartGameOfUpdateFail()
	{
		HotUpdateSta.IsHotUpdateOver = false;//标记这个 IsHotUpdateOver游戏阅读了更新
		HotUpdateUIEvent.hideAll();//隐藏更新面板

		//初始化
		UserDataManager_Start();
		//更新完了要做的逻辑
		PublicHotOverToDoLoigc();
	}

	//若更新完了 无论成功或者失败，则做此逻辑
	public static void PublicHotOverToDoLoigc()
	{
		//设置发布版本
		SetCurReleaseVer();
	}


	/// 设置当前发布版本
	public static void SetCurReleaseVer()
	{

		try{
			// The first value returned by the Lua call is parsed as an int. Any exception, such as
			// no result or a non-number, is logged and leaves releaseVer unchanged.
			NetConfig.releaseVer = int.Parse( LuaFramework.Util.CallMethod("InitDataProtocalManager","GetReleaseVer")[0].ToString());
		}catch(Exception e)
		{
			UnityEngine.Debug.LogException(e);
			UnityEngine.Debug.LogError("可能是因为无网的状态 不执行lua逻辑 所以 这里就会出现异常");
		}

	}
	
	//开启UserData
	public static void UserDataManager_Start()
	{
		// A scene object named "Data" carrying a DataManager must exist, or this throws.
		GameObject.Find("Data").GetComponent<DataManager>().Start2();	
	}

	//这是GzTK 统计增添错误的 堆栈信息
	public static void GetStackTraceModelNameLogic()
	{
		GameObject go = UIManager.GetStackTopObj();
		string uiName = "NONE";
		if(go!=null)
		{
			uiName = go.name;
		}

		string AD_ERROR_STACK_TRACE = GetStackTraceModelName()+"面板为："+uiName;

		GzTK.TKEventOfValue("TKE_AD_ERROR_STACK_TRACE",AD_ERROR_STACK_TRACE);
	}

	/// 在message的堆栈信息里去掉Lua层面的调用信息
	public static string GetStackTraceModelName()
	{

		StackTrace st = new StackTrace( true );
		string message = st.ToString();
		//错误提示
		if (Debugger.ifLog)
		{
			UnityEngine.Debug.LogError( "过滤前的堆栈信息：" + message );
		}
		//要去掉的字符串
		string[] trashString = { "GetStackTraceModelName", "setShowADOfUI" };
		//特殊字符串，去掉Lua的调用
		string[] specialString = {"LuaInterface", "CallMethod", "CallFunction", "Wrap"};
		//标识LuaInterface只找到一个
		Boolean  bStaticSpecial = false;
		string[] tempArr = message.Split( '\n' );
		List<string> result = new List<string>( tempArr );
		// The walk runs backward so RemoveAt never shifts lines not yet visited. Of the frames
		// matching a Lua marker, the last in the trace becomes "at Lua" and the rest are removed.
		for ( int i = result.Count - 1; i >= 0; -- i )
		{
			string tempStr = result[i];
			Boolean b = false;
			for ( int j = 0; j < trashString.Length; ++ j )
			{
				if ( tempStr.Contains( trashString[j] ) )
				{
					result.RemoveAt( i );
					b = true;
					break;
				}
			}
			if ( ! b )
			{
				for ( int j = 0; j < specialString.Length; ++ j )
				{
					if ( tempStr.Contains( specialString[j] ) )
					{
						if ( ! bStaticSpecial )
						{
							result[i] = "at Lua";
							bStaticSpecial = true;
						}
						else
						{
							result.RemoveAt( i );
						}
						break;
					}
				}
			}

		}
		
		StringBuilder sb = new StringBuilder( string.Empty );
		foreach ( var s in result )
		{
			// Every kept line, including the last, gets a trailing newline.
			sb.Append( s ).Append( "\n" );
		}
		if (Debugger.ifLog)
		{
			UnityEngine.Debug.LogError( "最终的堆栈信息：" + sb.ToString() );
		}

		return sb.ToString();
	}
}
