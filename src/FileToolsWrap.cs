/// <summary>
/// Exposes the FileTools component to Lua scripts through the ToLua binding layer. Register builds
/// one Lua class table for FileTools, with MonoBehaviour as its base, and maps each Lua name to a
/// static callback in this class. It also maps each exposed field to a getter and setter pair. Each
/// callback reads its arguments from the Lua stack that L points to, checks their count and types,
/// calls the matching FileTools member, pushes any result and returns how many values it pushed.
/// Instance members expect the FileTools object at stack index 1, as a Lua colon call supplies it,
/// while static members read their own arguments from index 1. Every callback turns a .NET
/// exception into a Lua error through toluaL_exception, so a failure surfaces in the calling
/// script.
/// </summary>
public class FileToolsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table, and every RegFunction and RegVar after it attaches to
		// that table until EndClass closes it, so any new binding must be registered between the
		// two calls.
		L.BeginClass(typeof(FileTools), typeof(UnityEngine.MonoBehaviour), null);
		// The string is the name Lua code uses, and the delegate is the callback below that runs
		// for it; renaming one side without the other breaks existing scripts.
		L.RegFunction("readFileLogic", new LuaInterface.LuaCSFunction(readFileLogic));
		L.RegFunction("writeFileLogic", new LuaInterface.LuaCSFunction(writeFileLogic));
		L.RegFunction("WriteFileText", new LuaInterface.LuaCSFunction(WriteFileText));
		L.RegFunction("IsHasFileOfResources", new LuaInterface.LuaCSFunction(IsHasFileOfResources));
		L.RegFunction("RemoveEndNameOfLua", new LuaInterface.LuaCSFunction(RemoveEndNameOfLua));
		L.RegFunction("RemoveEndName", new LuaInterface.LuaCSFunction(RemoveEndName));
		L.RegFunction("IsEndName", new LuaInterface.LuaCSFunction(IsEndName));
		L.RegFunction("LoadTextAsset", new LuaInterface.LuaCSFunction(LoadTextAsset));
		L.RegFunction("LoadJsonAsset", new LuaInterface.LuaCSFunction(LoadJsonAsset));
		L.RegFunction("LoadJsonToText", new LuaInterface.LuaCSFunction(LoadJsonToText));
		L.RegFunction("LoadFileToText", new LuaInterface.LuaCSFunction(LoadFileToText));
		L.RegFunction("LoadFileToTextAllLine", new LuaInterface.LuaCSFunction(LoadFileToTextAllLine));
		L.RegFunction("getAllFile", new LuaInterface.LuaCSFunction(getAllFile));
		L.RegFunction("ComboFile", new LuaInterface.LuaCSFunction(ComboFile));
		L.RegFunction("getFileTitle", new LuaInterface.LuaCSFunction(getFileTitle));
		L.RegFunction("testComboFileLogic", new LuaInterface.LuaCSFunction(testComboFileLogic));
		L.RegFunction("addLuaFilePath", new LuaInterface.LuaCSFunction(addLuaFilePath));
		L.RegFunction("ClearLuaFilePath", new LuaInterface.LuaCSFunction(ClearLuaFilePath));
		L.RegFunction("ComboBufferFile", new LuaInterface.LuaCSFunction(ComboBufferFile));
		L.RegFunction("ComboBufferFileOfAssets", new LuaInterface.LuaCSFunction(ComboBufferFileOfAssets));
		L.RegFunction("ComboBufferFileLogic", new LuaInterface.LuaCSFunction(ComboBufferFileLogic));
		// The Lua names "__eq" and "__tostring" are metamethods, so Lua's == between two FileTools
		// userdata runs op_Equality, and tostring() uses ToLua's shared op_ToString rather than a
		// callback in this class.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter with a setter: reading obj.PRINT_FLAG in Lua runs get_PRINT_FLAG,
		// and assigning to it runs set_PRINT_FLAG. PRINT_FLAG and fileInfoList are static on
		// FileTools, while the other exposed fields belong to each instance.
		L.RegVar("PRINT_FLAG", new LuaInterface.LuaCSFunction(get_PRINT_FLAG), new LuaInterface.LuaCSFunction(set_PRINT_FLAG));
		L.RegVar("filePath", new LuaInterface.LuaCSFunction(get_filePath), new LuaInterface.LuaCSFunction(set_filePath));
		L.RegVar("readFile", new LuaInterface.LuaCSFunction(get_readFile), new LuaInterface.LuaCSFunction(set_readFile));
		L.RegVar("writeFile", new LuaInterface.LuaCSFunction(get_writeFile), new LuaInterface.LuaCSFunction(set_writeFile));
		L.RegVar("text", new LuaInterface.LuaCSFunction(get_text), new LuaInterface.LuaCSFunction(set_text));
		L.RegVar("writeText", new LuaInterface.LuaCSFunction(get_writeText), new LuaInterface.LuaCSFunction(set_writeText));
		L.RegVar("testComboFile", new LuaInterface.LuaCSFunction(get_testComboFile), new LuaInterface.LuaCSFunction(set_testComboFile));
		L.RegVar("fileList", new LuaInterface.LuaCSFunction(get_fileList), new LuaInterface.LuaCSFunction(set_fileList));
		L.RegVar("fileInfoList", new LuaInterface.LuaCSFunction(get_fileInfoList), new LuaInterface.LuaCSFunction(set_fileInfoList));
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int readFileLogic(System.IntPtr L)
	{
		try
		{
			// The count is 1 because the FileTools instance is the only argument.
			// obj:readFileLogic() passes it, while obj.readFileLogic() with no argument fails this
			// check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error if argument 1 is not a FileTools, so the call below
			// always has a typed receiver.
			FileTools obj = (FileTools)LuaInterface.ToLua.CheckObject<FileTools>(L, 1);
			obj.readFileLogic();
			// Returning 0 tells Lua that the call produced no results.
			return 0;
		}
		catch(System.Exception e)
		{
			// The exception is converted into a Lua error here and is not allowed to propagate out
			// of a callback that Lua's native code invoked.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int writeFileLogic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FileTools obj = (FileTools)LuaInterface.ToLua.CheckObject<FileTools>(L, 1);
			obj.writeFileLogic();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteFileText(System.IntPtr L)
	{
		try
		{
			// WriteFileText is static, so both strings come straight from stack slots 1 and 2 and
			// no receiver is read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			FileTools.WriteFileText(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsHasFileOfResources(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Boolean o = FileTools.IsHasFileOfResources(arg0);
			// The bool is pushed and the method returns 1, so Lua receives exactly one result,
			// true or false.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveEndNameOfLua(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The string result is pushed as a Lua string, and the returned 1 gives the result
			// count.
			System.String o = FileTools.RemoveEndNameOfLua(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveEndName(System.IntPtr L)
	{
		try
		{
			// RemoveEndName and IsEndName both take two strings, in the order slot 1 then slot 2,
			// matching the order of the C# parameters.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			System.String o = FileTools.RemoveEndName(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsEndName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			System.Boolean o = FileTools.IsEndName(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadTextAsset(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of arguments passed. It selects the overload, because
			// Lua has no static types to resolve LoadTextAsset's two forms.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			// With one argument, only the path is read. With two, slot 2 must be a Lua boolean:
			// LoadTextAsset("a", true) takes the second branch, and LoadTextAsset("a", 1) fails in
			// luaL_checkboolean.
			if (count == 1)
			{
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
				System.Byte[] o = FileTools.LoadTextAsset(arg0);
				// The byte array is handed to ToLua's byte[] overload of Push, so the conversion
				// follows that overload's rules.
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2)
			{
				System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
				System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
				System.Byte[] o = FileTools.LoadTextAsset(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			// Any other count, for example zero or three arguments, ends in this Lua error naming
			// the method.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: FileTools.LoadTextAsset");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadJsonAsset(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// LoadJsonAsset returns a ToLuaByteArray, not a plain byte[], so it goes through the
			// general PushObject path, unlike LoadTextAsset.
			ToLuaByteArray o = FileTools.LoadJsonAsset(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadJsonToText(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = FileTools.LoadJsonToText(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadFileToText(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = FileTools.LoadFileToText(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LoadFileToTextAllLine(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String[] o = FileTools.LoadFileToTextAllLine(arg0);
			// The string array from LoadFileToTextAllLine goes through ToLua's string[] overload
			// of Push.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getAllFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.Collections.Generic.List<System.IO.FileInfo> o = FileTools.getAllFile(arg0);
			// PushSealed pushes the list with its exact generic type, so Lua gets a List<FileInfo>
			// object that ComboFile below accepts as its first argument.
			LuaInterface.ToLua.PushSealed<System.Collections.Generic.List<System.IO.FileInfo>>(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ComboFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both arguments are type-checked objects rather than strings. A Lua caller can pass
			// the list returned by getAllFile or read through fileInfoList, plus a FileInfo taken
			// from such a list.
			System.Collections.Generic.List<System.IO.FileInfo> arg0 = (System.Collections.Generic.List<System.IO.FileInfo>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<System.IO.FileInfo>));
			System.IO.FileInfo arg1 = (System.IO.FileInfo)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.IO.FileInfo));
			FileTools.ComboFile(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getFileTitle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = FileTools.getFileTitle(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int testComboFileLogic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// testComboFileLogic is an instance call like readFileLogic, so the object must be
			// passed with a colon call.
			FileTools obj = (FileTools)LuaInterface.ToLua.CheckObject<FileTools>(L, 1);
			obj.testComboFileLogic();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int addLuaFilePath(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// addLuaFilePath and ClearLuaFilePath are static, so Lua calls them on the class table
			// itself with no instance.
			FileTools.addLuaFilePath(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClearLuaFilePath(System.IntPtr L)
	{
		try
		{
			// ClearLuaFilePath accepts no arguments, and any extra argument raises an
			// argument-count error.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			FileTools.ClearLuaFilePath();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ComboBufferFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The three ComboBuffer entry points take only string arguments and push nothing back.
			// Their results can only be observed through whatever FileTools changes.
			FileTools.ComboBufferFile(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ComboBufferFileOfAssets(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			FileTools.ComboBufferFileOfAssets(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ComboBufferFileLogic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			FileTools.ComboBufferFileLogic(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject, so the arguments are not type-checked
			// beforehand. A value that is not a UnityEngine.Object makes the cast throw, and the
			// catch below reports that error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so Unity's own equality rules,
			// including those for destroyed objects, apply rather than plain reference comparison.
			bool o = arg0==arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PRINT_FLAG(System.IntPtr L)
	{
		try
		{
			// PRINT_FLAG is static, so the getter reads no receiver and returns the same flag for
			// every instance.
			LuaInterface.LuaDLL.lua_pushboolean(L, FileTools.PRINT_FLAG);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_filePath(System.IntPtr L)
	{
		// o is declared outside the try, so the catch can hand the receiver, possibly still null,
		// to toluaL_exception along with the message about indexing a nil value.
		object o = null;
		
		try
		{
			// Slot 1 holds the object being indexed when Lua evaluates obj.filePath.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A receiver that is not a FileTools throws InvalidCastException here, which the catch
			// reports as a Lua error.
			FileTools obj = (FileTools)o;
			System.String ret = obj.filePath;
			// A string field is pushed with lua_pushstring, so Lua sees a string value rather than
			// an object.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index filePath on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_readFile(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			// readFile, writeFile, writeText and testComboFile are bool fields, so their getters
			// push Lua booleans.
			System.Boolean ret = obj.readFile;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index readFile on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_writeFile(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			System.Boolean ret = obj.writeFile;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index writeFile on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_text(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			// text is returned to Lua as a Lua string value.
			System.String ret = obj.text;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index text on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_writeText(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			System.Boolean ret = obj.writeText;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index writeText on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_testComboFile(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			System.Boolean ret = obj.testComboFile;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index testComboFile on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fileList(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			// fileList is a List<string> and is pushed with PushSealed, so Lua gets a list object
			// rather than a Lua table of strings.
			System.Collections.Generic.List<System.String> ret = obj.fileList;
			LuaInterface.ToLua.PushSealed<System.Collections.Generic.List<System.String>>(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index fileList on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_fileInfoList(System.IntPtr L)
	{
		try
		{
			// fileInfoList is static, so no receiver is read. All Lua code sees the same list
			// through this getter, whichever instance it indexes.
			LuaInterface.ToLua.PushSealed<System.Collections.Generic.List<System.IO.FileInfo>>(L, FileTools.fileInfoList);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_PRINT_FLAG(System.IntPtr L)
	{
		try
		{
			// For an assignment, slot 1 is the object or table being indexed and slot 2 is the new
			// value. This static setter reads only slot 2, and that value must be a boolean.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			FileTools.PRINT_FLAG = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_filePath(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			// The new value at slot 2 must be a string, otherwise CheckString raises a Lua error
			// before the field is written.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Assigning a new path only stores the string. Reading or writing a file takes a
			// separate call to readFileLogic or writeFileLogic.
			obj.filePath = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index filePath on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_readFile(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			// luaL_checkboolean rejects numbers and nil, so Lua code must assign true or false to
			// these flags.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.readFile = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index readFile on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_writeFile(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.writeFile = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index writeFile on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_text(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// This replaces the instance's text field, which the getter above returns to Lua as a
			// string.
			obj.text = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index text on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_writeText(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.writeText = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index writeText on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_testComboFile(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.testComboFile = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index testComboFile on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fileList(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			FileTools obj = (FileTools)o;
			// The assigned value must already be a List<string> object, such as one read from
			// fileList. A plain Lua table fails this check.
			System.Collections.Generic.List<System.String> arg0 = (System.Collections.Generic.List<System.String>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<System.String>));
			// The field is set to the object the check returned, so the instance uses whatever
			// list the caller supplied.
			obj.fileList = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index fileList on a nil value");
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_fileInfoList(System.IntPtr L)
	{
		try
		{
			// Only slot 2 is read, because fileInfoList is static. The new list replaces the
			// shared one for all callers, and a plain Lua table is rejected by the type check.
			System.Collections.Generic.List<System.IO.FileInfo> arg0 = (System.Collections.Generic.List<System.IO.FileInfo>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<System.IO.FileInfo>));
			FileTools.fileInfoList = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
