/*
 * Picks the game's active language at startup and serves localized text from a tab-separated
 * sheet. OnStart sets the language from the stored choice or the device language, then LoadData
 * fills one key-to-text dictionary per language. The lookup methods read the dictionary for the
 * current type and return placeholder text (or a Lua result) when a language or key is missing.
 * setLanguageType also asks the native layer to pull cloud data for the new language.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// The order of these values matches the sheet: language column j is read as value j - 2.
/// </summary>
public enum ELanguageType
{
	eCN =0,	//中文
	eEN=1,	//英语
	eBaXi=2,//巴西
	eES = 3,//西班牙
	eRU = 4,//俄罗斯
	eCN_TR=5,//中文繁体
	eJP = 6,//日文
	eKR = 7,//韩文
	eEND,
}

public class LanguageManager : Singleton<LanguageManager>
{	
	/// <summary>
	/// Bridges sheet columns to SystemLanguage: column 2 is eCN, so ChineseSimplified; column 3 is
	/// eEN, so English.
	/// </summary>
	public Dictionary<ELanguageType, SystemLanguage> languageMap = new Dictionary<ELanguageType,SystemLanguage>
	{
		{ELanguageType.eCN, SystemLanguage.ChineseSimplified},
		{ELanguageType.eEN, SystemLanguage.English},
		{ELanguageType.eBaXi, SystemLanguage.Portuguese},
		{ELanguageType.eES, SystemLanguage.Spanish},
		{ELanguageType.eRU, SystemLanguage.Russian},
		{ELanguageType.eCN_TR, SystemLanguage.ChineseTraditional},
		{ELanguageType.eJP, SystemLanguage.Japanese},
		{ELanguageType.eKR, SystemLanguage.Korean}
	};

    private SystemLanguage type = SystemLanguage.English;
	public Dictionary<SystemLanguage, Dictionary<string, string>> data = new Dictionary<SystemLanguage,Dictionary<string, string>>();
	
	public void OnStart()
	{
		type = Application.systemLanguage;
		// A stored value of 0 means the device language is used; any other value is cast straight
		// to SystemLanguage.
		if(Singleton<NativeDataManager>.Instance.GetLanguage() == 0)
		{
			// Device languages the sheet does not cover fall back to English.
			if(type != SystemLanguage.ChineseSimplified
                && type != SystemLanguage.ChineseTraditional
                && type != SystemLanguage.English
                && type != SystemLanguage.Portuguese
                && type != SystemLanguage.Spanish
                && type != SystemLanguage.Russian
                && type != SystemLanguage.Chinese
                && type != SystemLanguage.Japanese
                && type != SystemLanguage.Korean)
			{
				type = SystemLanguage.English;
			}
			
			//通用中文按简体处理
			if(type == SystemLanguage.Chinese)
			{
				type = SystemLanguage.ChineseSimplified;
			}

			// The chosen language is saved before it is applied, so the next start takes the
			// stored branch.
			Singleton<NativeDataManager>.Instance.SetLanguage(type);
			setLanguageType(type);
		}
		else
		{
			setLanguageType((SystemLanguage)Singleton<NativeDataManager>.Instance.GetLanguage());
		}
		
		// Text is loaded after the language is set; lookups made before this point find no data
		// and return placeholders.
		LoadData();
	}
	
	/// <summary>
	/// Sheet layout: tab-separated, the header in line 0, data from line 4, key in column 1,
	/// languages from column 2 onward.
	/// </summary>
	void LoadData()
	{
        TextAsset asset = Resources.Load("CSV/language") as TextAsset;
		string text = asset.text;
		
		//判断列数（用以区分多语言）
		string[] lines = text.Split(new char[]{'\n'});
		int lineCount = 0;
		// Stops at lines.Length - 1, so the last element after splitting is never read; with 10
		// elements only indices 4 to 8 are counted.
		for(int i = 4;i < lines.Length - 1;i++)
		{
			if(lines[i] == string.Empty)
			{
				continue;
			}
			lineCount ++;
		}
		
		
		string[] itemHeader = lines[0].Split(new char[]{'\t'});
		// The header's field count sets the column width; a data row with more tab fields would
		// index past it and throw.
		int itemCount = itemHeader.Length;
		
		string[,] csvDatas = new string[lineCount,itemCount];
		int row = 0;
		for(int i = 4;i < lines.Length - 1;i++)
		{
			if(lines[i] == string.Empty)
			{
				continue;
			}
			
			string[] items = lines[i].Split(new char[]{'\t'});
			for(int j = 0;j < items.Length;j++)
			{
				csvDatas[row, j] = items[j];
			}
			row++;
		}
		
		Debugger.Log("data length:" + csvDatas.GetLength(1));
		
		for(int j = 2;j < csvDatas.GetLength(1);j++)
		{
			Debugger.Log("j:" + j); 
			Dictionary<string, string> tidMap = new Dictionary<string, string>();
			for(int i = 0;i < csvDatas.GetLength(0); i++)
			{
				// A duplicate key in column 1 throws from Dictionary.Add; rows shorter than the
				// header leave null text for the missing columns.
				tidMap.Add(csvDatas[i,1], csvDatas[i,j]);
			}
			// A sheet with more than eight language columns would have no languageMap entry and
			// throw.
			data.Add(languageMap[(ELanguageType)(j - 2)], tidMap);
        }
	}

    public void setLanguageType(SystemLanguage _type)
    {
        // The cloud pull is requested with English as the default before the new type is stored.
        DeviceHelper.pullCloudDataByLanguage(_type, SystemLanguage.English);
        type = _type;
    }
	
	public SystemLanguage getLanguageType()
	{
		return type;
	}
    
    public string getLanguageByTIDWithLine(string tid)
    {
        // A missing language returns "无" followed by the type, and a missing key adds " - " and
        // the key; found text has each "<n" turned into a newline.
        if(!data.ContainsKey(type))
        {
			string unknow = new System.Text.StringBuilder("无").Append(type).ToString();
			if(Debugger.ifLog)
            	Debugger.Log(unknow);
            return unknow;
        }

        if (!data[type].ContainsKey(tid))
        {
			string tidInfo = new System.Text.StringBuilder("无").Append(type).Append(" - ").Append(tid).ToString();
			if(Debugger.ifLog)
            	Debugger.Log(tidInfo);
            return tidInfo;
        }
        return data[type][tid].Replace("<n", "\n");
    }

    public string getLanguageByTID(string tid)
    {
        if(!data.ContainsKey(type))
        {
			string unknow = new System.Text.StringBuilder("无").Append(type).ToString();
            return unknow;
        }

        if (!data[type].ContainsKey(tid))
        {
			string tidInfo = new System.Text.StringBuilder("无").Append(type).Append(" - ").Append(tid).ToString();
			// A missing key is resolved by the Lua method instead, and its first return value
			// becomes the result.
			tidInfo = LuaFramework.Util.CallMethod("Lua_LanguageManager", "GetContentOfIDByUnity", tid)[0].ToString();
            return tidInfo;
        }
        return data[type][tid] as string;
    }

    public void checkOfTID(string tid)
    {
        // Throws when the current language has no loaded data.
        Dictionary<string, string> dict = data[type];
        foreach (KeyValuePair<string, string> pair in dict)
        {
            UnityEngine.Debug.LogError("key is " + pair + " : " + pair.Equals(tid) + " : " + tid);
        }
    }

    /// <summary>
    /// Same fallbacks as getLanguageByTIDWithLine, but the text is returned without the "&lt;n"
    /// newline replacement.
    /// </summary>
    public string getLanguageByTIDLua(string tid)
    {
        if(!data.ContainsKey(type))
        {
            string unknow = new System.Text.StringBuilder("无").Append(type).ToString();
            if(Debugger.ifLog)
            Debugger.Log(unknow);
            return unknow;
        }

        if (!data[type].ContainsKey(tid))
        {
            string tidInfo = new System.Text.StringBuilder("无").Append(type).Append(" - ").Append(tid).ToString();
            if(Debugger.ifLog)
            Debugger.Log(tidInfo);
            return tidInfo;
        }
        return data[type][tid];
    }

	public void updateUILanguage()
	{
		// The refresh event is fired first; the time controller and quit label are then updated
		// only if they exist.
		EventDispatcher.instance.InvokeEvent(EventNameList.eEventRefreshLanguage, null);
		if(GameLogic.UITimeController != null)
		{
			GameLogic.UITimeController.updateUILanguage();
		}
		if(Singleton<GameValues>.Instance.quitBtnLabel != null)
		{
			Singleton<GameValues>.Instance.quitBtnLabel.text = Singleton<LanguageManager>.Instance.getLanguageByTID("quitGameOver");
		}
	}
}
