/*
 * Registers every generated wrap class with a Lua state and groups them into Lua tables by
 * namespace.
 */
using LuaInterface;

/// <summary>
/// 注册所有 *Wrap.cs 到 Lua (全局, LuaFramework, Qualifying, UnityEngine 模块)
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		// BeginModule(null) opens the global table. Every wrap registered before the first named
		// module, such as UIManager, lands at global scope.
		L.BeginModule(null);
		ActivityConstantWrap.Register(L);
		AdsManagerWrap.Register(L);
		ELanguageTypeWrap.Register(L);
		EventDispatcherWrap.Register(L);
		EventNameListWrap.Register(L);
		FileToolsWrap.Register(L);
		GetRewardEffectWrap.Register(L);
		GzAdEventStaWrap.Register(L);
		GzLoadAtlasManagerWrap.Register(L);
		GzNetWrap.Register(L);
		GzTKWrap.Register(L);
		NetDataWrap.Register(L);
		PropDicDataManagerWrap.Register(L);
		PropDicItemWrap.Register(L);
		PropVarDataItemWrap.Register(L);
		PropVarDataMangerWrap.Register(L);
		QualifyingDataManagerWrap.Register(L);
		ReturnDataWrap.Register(L);
		Singleton_AdsManagerWrap.Register(L);
		Singleton_AvoidAdActivityWrap.Register(L);
		Singleton_GzChannelWrap.Register(L);
		Singleton_LanguageManagerWrap.Register(L);
		Singleton_PropDicDataManagerWrap.Register(L);
		Singleton_PropVarDataMangerWrap.Register(L);
		Singleton_QualifyingDataManagerWrap.Register(L);
		Singleton_TipsManagerWrap.Register(L);
		Singleton_UserDataManagerWrap.Register(L);
		SkillDataWrap.Register(L);
		SkinItemConfigWrap.Register(L);
		UIManagerWrap.Register(L);
		UITypeWrap.Register(L);
		UIWidgetContainerWrap.Register(L);
		UnityLuaToolsWrap.Register(L);
		UserDataManagerWrap.Register(L);
		// Each named module is closed with EndModule before the next one opens. Because of this,
		// Qualifying sits beside LuaFramework rather than inside it, and UnityEngine.GameObject is
		// reachable under that name.
		L.BeginModule("LuaFramework");
		LuaFramework_LuaLoaderWrap.Register(L);
		LuaFramework_LuaManagerWrap.Register(L);
		LuaFramework_UtilWrap.Register(L);
		LuaFramework_WrapGridWrap.Register(L);
		L.EndModule();
		L.BeginModule("Qualifying");
		Qualifying_QualifyingConfigWrap.Register(L);
		L.EndModule();
		L.BeginModule("UnityEngine");
		UnityEngine_GameObjectWrap.Register(L);
		L.EndModule();
		// This last EndModule closes the global module opened at the start. Begin and End calls
		// must stay paired, or later registrations land in the wrong table.
		L.EndModule();
	}
}
