/*
 * Keeps one HeroSkinSystem per hero id, each holding HeroSkinNexusItem links to skin ids, built
 * from a tab-separated resource table. Ownership is not stored in these objects. Hero and skin
 * checks both go through the static GetHeroSta, which reads a per-id unlock flag from
 * NativeDataManager plus the skin config, and any state other than locked counts as owned. Lookups
 * scan the list in order and return the first match. Selecting a skin writes the config's id and
 * resource id into UserDataManager.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Collections.Generic;

public class HeroSkinManager : Singleton<HeroSkinManager> {
	/// <summary>
	/// These two sprite types choose which size set GetSpriteWDByHero returns.
	/// </summary>
	public const int NORMAL_SPRITE_TYPE = 1;
	public const int BIG_SPRITE_TYPE = 2 ;
	public const int CHOOSE_HERO_WIDTH_NORMAL = 269 ;
	public const int CHOOSE_HERO_HEIGHT_NORMAL = 386 ;
	public const int CHOOSE_SKIN_WIDTH_NORMAL = 150 ;
	public const int CHOOSE_SKIN_HEIGHT_NORMAL = 215 ;
	public const int CHOOSE_HERO_WIDTH_BIG = 350 ;
	public const int CHOOSE_HERO_HEIGHT_BIG = 350;
	public const int CHOOSE_SKIN_WIDTH_BIG = 210 ;
	public const int CHOOSE_SKIN_HEIGHT_BIG =210 ;

	public Color specialBgColor = new Color (0.956f, 0.7f, 0.58f);
	public Color specialSurfaceColor = new Color (1f, 0.972f, 0.792f);
	public Color specialNameBgColor = new Color (0.988f, 0.73f, 0.494f);

	private int _curSelectHero;
	private int _curSelectSkin;

	public int CurSelectHero { 
		get { return _curSelectHero; } 
		set {_curSelectHero = value; }
	}
	public int CurSelectSkin { 
		get { return _curSelectSkin; } 
		set {_curSelectSkin = value; }
	}



	/// <summary>
	/// GetHeroSta returns LOCK, UNLOCK or LIMIT. The remaining values equal the config buy codes
	/// that GetHeroOrigin passes through.
	/// </summary>
	public const int HERO_SKIN_STA_LOCK 		= -2;												//未解锁
	public const  int HERO_SKIN_STA_UNLOCK 		= -1;												//已解锁
	public const  int HERO_SKIN_STA_LOGIN 		= 0;												//登陆
	public const  int HERO_SKIN_STA_FIRST_PAY 	= 3;												//首充
	public const  int HERO_SKIN_STA_LIMIT 		= 4;												//限时
	public const  int HERO_SKIN_STA_COIN 		= 1;												//金币
	public const  int HERO_SKIN_STA_DIAMOND 		= 2;												//钻石
	public const  int HERO_SKIN_STA_PIECE 		= 6;
	public const  int HERO_SKIN_STA_CAPSUAL_EGG 	= 7;
	public const  int HERO_SKIN_STA_DOUBLE_SCORE 	= 8;
	public const  int HERO_SKIN_STA_QUALIFY_REWARD 	= 9;
	/// <summary>
	/// Used as the Regex.Split pattern; a colon has no special meaning in a regex, so it splits on
	/// a literal colon.
	/// </summary>
	public const  string split 					= ":";

	/// <summary>
	/// Filled by initSkinItemSystem, or by initSkinHeroSystem; clearData leaves the list and its
	/// links in place.
	/// </summary>
	public List<HeroSkinSystem> skinSystemList = new List<HeroSkinSystem> ();


	/// <summary>
	/// 判断该英雄有没有
	/// </summary>
	/// <param name="hero_id">Hero_id.</param>
	public bool isHasHero(int hero_id)
	{
		// An unknown hero id counts as not owned.
		HeroSkinSystem temp = getSkinSystem (hero_id);
		if (temp != null) {
			return temp.isHasHero ();
		}
		return false;
	}

	/// <summary>
	/// return is this hero has skin
	/// </summary>
	public bool isHasSkin (int hero_id,int hero_skin_id) {
		// Returns false when the skin is not linked to this hero, even if the skin's own unlock
		// flag is set.
		HeroSkinSystem temp = getSkinSystem (hero_id);
		if (temp != null) {
			return temp.isHasSkin (hero_skin_id);
		}
		return false;
	}

	/// <summary>
	/// 获得一个皮肤对应的NexusItem
	/// </summary>
	public HeroSkinNexusItem getSkinNexus (int skin_id) {
		// Searches every hero's links in list order, so if a skin id is linked under several
		// heroes, the first hero in the list wins.
		for (int i = 0; i < skinSystemList.Count;i++) {
			List<HeroSkinNexusItem> temp = skinSystemList [i].skinList;
			for (int j = 0; j < temp.Count;j++) {
				if (temp[j].skin_hero_id == skin_id) {
					return temp [j];
				}
			}
		}
		return null;
	}


	public HeroSkinSystem getSkinSystem (int hero_id)
	{
		for (int i = 0; i < skinSystemList.Count; i++) {
			if (skinSystemList [i].hero_id == hero_id) {
				return skinSystemList [i];
			}
		}

		return null;
	}

	/// <summary>
	/// Builds the data from the table only.
	/// </summary>
	public void initData () {
		initSkinItemSystem ();
	}
	public void initSkinHeroSystem ()
	{
		// Creates one empty system per skin config id, with no skin links. If this runs first, the
		// list is no longer empty, so initSkinItemSystem returns at once and loads nothing.
		Debug.LogError ("注意 本逻辑 为测试逻辑  因为有些英雄已经不能当英雄 要当皮肤了");
		List<SkinItemConfig> tempList = LoadSkill.getSkinConfigList ();
		for (int i = 0; i < tempList.Count; i++) {
			HeroSkinSystem tempSystem = new HeroSkinSystem (tempList [i].id);
			skinSystemList.Add (tempSystem);
		}
	}
	public void initSkinItemSystem ()
	{
		// Repeated calls do nothing once any system exists.
		if (skinSystemList.Count != 0) {
			return;
		}
		HeroSkinNexusItem tempItem = null;
		HeroSkinSystem tempSystem;
		TextAsset bindata = (TextAsset)Resources.Load ("CSV/hero_skin_config");
		string temstr = bindata.text;
		string[] allLines = temstr.Split('\n');
		// Starting at 1 skips the header row, and stopping at Length - 1 skips the last piece of
		// the split. For the text "h\nr1\nr2\n" the pieces are ["h","r1","r2",""], and the loop
		// visits only r1 and r2.
		for (int i = 1; i < allLines.Length - 1; i++)
		{
			//分割单行的数据
			if (allLines [i] == string.Empty) {
				continue;
			}
			// Column 0 is the hero id, and int.Parse throws on non-numeric text; column 1 holds
			// the skin ids.
			string[] tempTest = allLines [i].Split ('\t');
			int hero_id = int.Parse (tempTest [0]);

			// Rows with the same hero id share one system.
			tempSystem = getSkinSystem (hero_id);
			if (tempSystem == null) {
				tempSystem = new HeroSkinSystem (hero_id);
				skinSystemList.Add (tempSystem);
			}

			if (tempSystem.skinList.Count != 0) {
				return;
			}

			string skin_id = tempTest [1];


			// Non-numeric pieces are skipped by TryParse: "1001:1002:x" yields links to 1001 and
			// 1002 only.
			string[] sArray=Regex.Split(skin_id, split);
			foreach (string i2 in sArray)
			{
				int tempId;
				if (int.TryParse (i2,out tempId)) {
					tempItem = new HeroSkinNexusItem ();
					tempItem.hero_id = hero_id;
					tempItem.skin_hero_id = tempId;
					tempSystem.addNexusItem(tempItem);
				}
			} 
			// tempItem is still null if the row's first line held no valid skin id.
			if (tempItem != null) {
				tempItem.hero_id = hero_id;
			}
		}
	}

	public void clearData () {
		// Only the has flags are reset; the systems and their skin links stay.
		for (int i = 0; i < skinSystemList.Count;i++) {
			skinSystemList [i].clearData ();
		}
	}

	public string getMessage ()
	{
		StringBuffer stringBuffer = new StringBuffer ();
		stringBuffer.append ("共" + skinSystemList.Count + "个英雄");
		for (int i = 0; i < skinSystemList.Count; i++) {
			stringBuffer.append ("第" + i + "个英雄信息" + skinSystemList [i].getMessage ());
		}
		return stringBuffer.getMessage ();
	}

	/// <summary>
	/// 获得英雄状态
	/// </summary>
	public static int GetHeroSta (int hero_id)
	{
		// The flag key is the prefix plus the id, for example "skinIdlock7" for id 7. A set flag
		// returns UNLOCK before the config is read.
		if(Singleton<NativeDataManager>.Instance .getSkinUnlock("skinIdlock"+hero_id,false))
		{
			return HERO_SKIN_STA_UNLOCK;  
		}
		SkinItemConfig skinItemConfig = LoadSkill.getSkinItemConfigOfKey(hero_id);
		// LIMIT requires a config with buy 1, both new-player card checks true and no unlock flag.
		// Every other case falls through to LOCK.
		if (skinItemConfig != null && Singleton<UserDataManager>.Instance.ActivityNewPlayerCardIsOpen () && !Singleton<NativeDataManager>.Instance.getSkinUnlock("skinIdlock"+hero_id,false) && Singleton<UserDataManager>.Instance.GetNewCardIsOpen () && skinItemConfig.buy == 1) {
			Debug.LogError("英雄 "+hero_id+"限时");
			return HERO_SKIN_STA_LIMIT;
		}
		return HERO_SKIN_STA_LOCK;
	}
	/// <summary>
	/// 获得该英雄的来源
	/// </summary>
	public static int GetHeroOrigin (int hero_id)
	{
		// Buy codes 0, 2, 3 and 6 to 9 map to the constants with the same value. Buy 1 becomes
		// LIMIT (4) under the same conditions as GetHeroSta, otherwise COIN. An unknown code or a
		// missing config gives 1000.
		SkinItemConfig skinItemConfig = LoadSkill.getSkinItemConfigOfKey(hero_id);
		if (skinItemConfig != null) {
			if (Singleton<UserDataManager>.Instance.ActivityNewPlayerCardIsOpen () && !Singleton<NativeDataManager>.Instance.getSkinUnlock("skinIdlock"+hero_id,false) && Singleton<UserDataManager>.Instance.GetNewCardIsOpen () && skinItemConfig.buy == 1) {
				return HERO_SKIN_STA_LIMIT;
			} else if (skinItemConfig.buy == 3) {
				return HERO_SKIN_STA_FIRST_PAY;
			} else if (skinItemConfig.buy == 0) {
				return HERO_SKIN_STA_LOGIN;
			} else if (skinItemConfig.buy == 1) {
				return HERO_SKIN_STA_COIN;
			} else if (skinItemConfig.buy == 2) {
				return HERO_SKIN_STA_DIAMOND;
			} else if (skinItemConfig.buy == HERO_SKIN_STA_PIECE) {
				return HERO_SKIN_STA_PIECE;
			} else if (skinItemConfig.buy == HERO_SKIN_STA_CAPSUAL_EGG) {
				return HERO_SKIN_STA_CAPSUAL_EGG;
			} else if (skinItemConfig.buy == HERO_SKIN_STA_DOUBLE_SCORE) {
				return HERO_SKIN_STA_DOUBLE_SCORE;
			} else if (skinItemConfig.buy == HERO_SKIN_STA_QUALIFY_REWARD) {
				return HERO_SKIN_STA_QUALIFY_REWARD;
			}else {
				return 1000;
			}
		}
		return 1000;
	}

	/// <summary>
	/// 设置当前英雄的皮肤
	/// </summary>
	/// <returns><c>true</c>, if select hero skin was set, <c>false</c> otherwise.</returns>
	/// <param name="hero_id">Hero_id.</param>
	/// <param name="skin_id">Skin_id.</param>
	public bool setSelectHeroSkin (int hero_id,int skin_id) {

		// The skin must be linked to this hero and not be locked, so a LIMIT skin can also be
		// selected.
		if (isHasSkin (hero_id, skin_id)) {
			SkinItemConfig temp = getSkinItemConfig(skin_id);
			Singleton<UserDataManager>.Instance. setSkinId (temp.id);
			// The config's skinId is text and must hold an integer, or int.Parse throws.
			Singleton<UserDataManager>.Instance.SetSkinResID(int.Parse(temp.skinId));
			return true;
		}
		return false;
	}

	/// <summary>
	/// 通过英雄皮肤id查找到该英雄皮肤对应的配置表信息
	/// </summary>
	public SkinItemConfig getSkinItemConfig (int hero_skin_id) {
		return LoadSkill.getSkinItemConfigOfKey (hero_skin_id);
	}

	/// <summary>
	/// Counts the heroes whose state is not LOCK; getHasHeros produces the same count.
	/// </summary>
	public int HeroHasNum () {
		int count = 0;
		foreach (HeroSkinSystem temp in skinSystemList) {
			if (isHasHero (temp.hero_id)) {
				count++;
			}
		}
		return count;
	}
	public int HeroNoNum () {
		// The complement of HeroHasNum. For example, 10 systems with 3 owned gives 7.
		return  skinSystemList.Count - HeroHasNum () ;
	}

	public void SetHeroSkinNew (int skin_id) {
		// Both the hero system and the link are marked new when the system exists. The red-dot
		// event fires whenever the link is found, even if its system is missing.
		HeroSkinNexusItem tempItem =  getSkinNexus (skin_id);
		if (tempItem != null) {
			HeroSkinSystem tempSys = getSkinSystem (tempItem.hero_id);
			if (tempSys != null) {
				tempSys._new = true;
				tempItem._new = true;
			}
			EventDispatcher.instance.InvokeEvent (EventNameList.eEventRefreshSkinShopRedDot, null);
		} else {
			Debugger.LogError ("hero_skin_config 表有可能 出错，请查看具体表的填写~~~~~~~");
		}
	}

	public int[] GetSpriteWDByHero (int spriteType) {
		// The slots are ordered hero width, hero height, skin width, skin height. An unknown type
		// returns four zeros.
		int[] temp = new int[4];
		switch (spriteType) {
		case NORMAL_SPRITE_TYPE:
			temp[0] = CHOOSE_HERO_WIDTH_NORMAL;
			temp[1] = CHOOSE_HERO_HEIGHT_NORMAL;
			temp[2] = CHOOSE_SKIN_WIDTH_NORMAL;
			temp[3] = CHOOSE_SKIN_HEIGHT_NORMAL;
			break;
		case BIG_SPRITE_TYPE:
			temp[0] = CHOOSE_HERO_WIDTH_BIG;
			temp[1] = CHOOSE_HERO_HEIGHT_BIG;
			temp[2] = CHOOSE_SKIN_WIDTH_BIG;
			temp[3] = CHOOSE_SKIN_HEIGHT_BIG;
			break;
		default:
			break;
		}

		return temp;
	}


	public int getHasHeros ()
	{
		
		int num = 0;
		for (int i = 0; i < skinSystemList.Count; i++) {
			if (skinSystemList[i].isHasHero ()) {
				num++;
			}
		}
		return num;
	}
}



public class HeroSkinNexusItem
{
	public int hero_id;
	public int skin_hero_id;
	public bool has;
	public bool _new;
	public int piece_id;

	public HeroSkinNexusItem () { }
	public HeroSkinNexusItem (int _hero_id , int _skin_id) {
		hero_id = _hero_id;
		skin_hero_id = _skin_id;
	}


	public void clearData ()
	{
		// Resets only ownership; the ids are kept.
		has = false;
	}

	public int getKey ()
	{
		return skin_hero_id;
	}

	public string getMessage() {
		return string.Empty;
	}


	public bool isHasSkin () {
		// Ownership comes from GetHeroSta on the skin id, so UNLOCK and LIMIT both count as owned.
		return getCurHeroSta () != HeroSkinManager.HERO_SKIN_STA_LOCK;
	}

	public int getCurHeroSta () {
		return HeroSkinManager.GetHeroSta (skin_hero_id);
	}
}

public class HeroSkinSystem
{
	public int hero_id;
	public bool has;
	public bool _new;
	public List<HeroSkinNexusItem> skinList = new List<HeroSkinNexusItem> ();

	public HeroSkinSystem (int _hero_id)
	{
		hero_id = _hero_id;
	}

	public void clearData ()
	{
		has = false;
	}

	public int getKey ()
	{
		return hero_id;
	}

	public void addNexusItem (HeroSkinNexusItem item)
	{
		skinList.Add (item);
	}

	public string getMessage ()
	{
		StringBuffer stringBuffer = new StringBuffer ();
		stringBuffer.append ("英雄 " + hero_id + "共" + skinList.Count + "个皮肤该" + " 英雄 " + "是否拥有" + isHasHero ());
		for (int i = 0; i < skinList.Count; i++) {
			stringBuffer.append ("第" + i + "个皮肤是" + skinList [i].skin_hero_id + "是否拥有" + skinList [i].isHasSkin ());
		}
		return stringBuffer.getMessage ();
	}

	/// <summary>
	/// 是否有该英雄
	/// </summary>
	public bool isHasHero () {
		// Uses the same state check as skins, but on the hero id.
		return getCurSkinSta () != HeroSkinManager.HERO_SKIN_STA_LOCK;
	}

	public int getCurSkinSta() {
		return HeroSkinManager.GetHeroSta (hero_id);
	}

	/// <summary>
	/// 判断一个皮肤有没有并解析数据
	/// </summary>
	public bool isHasSkin (int skin_id) {
		HeroSkinNexusItem temp = getSkinItem (skin_id);
		if (temp != null) {
			return temp.isHasSkin ();
		}
		return false;
	}

	public HeroSkinNexusItem getSkinItem (int skin_id) {
		// Returns the first link with this skin id, or null if there is none.
		for (int i = 0; i < skinList.Count;i++) {
			if (skinList [i].skin_hero_id == skin_id) {
				return skinList [i];
			}
		}
		return null;
	}
}
