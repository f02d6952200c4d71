/*
 * Keeps the player's prop counts in allPropLst and updates them from server strings shaped
 * id:count,id:count. PutPropItemData holds one entry per propId, appending new ids and overwriting
 * the counts of known ones. Change strings are added to held counts, while final strings overwrite
 * them. HandleReceiveReward applies both in that order and then copies selected counts into
 * UserDataManager and AllActivityVarSystem. Every parser here throws on an entry without a colon
 * or with a non-integer part.
 */
using System;
using System.Collections.Generic;

public class PropVarDataManger : Singleton<PropVarDataManger>
{
		//后台返回的道具
		public List<PropVarDataItem> allPropLst = new List<PropVarDataItem> ();
	

		#region 获取后台返回的道具
	public List<PropVarDataItem> GetAllPropDataItems()
	{
		return allPropLst;
	}
		#endregion
		/// <summary>
		/// Overwrites rather than adds: putting 401:30 while 401 holds 100 leaves 30. A new id
		/// stores the given instance itself, so later edits to that object change the list.
		/// </summary>
		public void PutPropItemData (PropVarDataItem item)
	{
		if (!this.HasHavePropItem (item)) {
			allPropLst.Add (item);  
		} else {
			PropVarDataItem oldItem = this.GetPropVarDataItemOfPropId (item.propId);
			if (oldItem != null)
				oldItem.propNum = item.propNum;
		}
	}
	//获取道具数量方法
		#region 根据道具id获取vard包装数据方法
		public PropVarDataItem GetPropVarDataItemOfPropId (int propId)
	{
				// Returns the stored instance, so callers can change its propNum in place. Returns
				// null when the id is absent.
				for (int i = 0; i < allPropLst.Count; i++) {
			   					
						if (allPropLst [i].propId == propId) {
								return allPropLst [i];		
						}
				}

				return null;
		}
		public int GetPropVarCountOfPropId (int propId)
	{
				// An absent id gives 0, the same as a held count of zero.
				for (int i = 0; i < allPropLst.Count; i++) {
			   					
						if (allPropLst [i].propId == propId) 
								return allPropLst [i].propNum;
				}
		
				return 0;
		}

		#endregion

		//判断vardpack中是否有数据
		public bool HasHavePropItem (PropVarDataItem item)
	{
				for (int i = 0; i < allPropLst.Count; i++) {
						if (item.propId == allPropLst [i].propId) 
								return true;
			
				}
				return false;
		}

	//刷新表的属性
	public void RefreshAllPropStr (string changeStr)
	{
				// Adds only to props already held. With 401 at 100, the string 401:20,999:1 makes
				// 401 equal 120 and ignores 999 because it is not held. An empty string changes
				// nothing.
				List<PropVarDataItem> allPropsList = new List<PropVarDataItem> ();
				if (changeStr != String.Empty) {
						string[] strs1 = changeStr.Split (',');
						for (int i = 0; i < strs1.Length; i++) {
								PropVarDataItem item = new PropVarDataItem ();
								string[] strs2 = strs1 [i].Split (':');
								item.propId = int.Parse (strs2 [0]);
								item.propNum = int.Parse (strs2 [1]);
								allPropsList.Add (item);
						}
				} 

				for (int i = 0; i < allPropsList.Count; i++) {
						PropVarDataItem localItem = allPropsList [i];
						PropVarDataItem allPropItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (localItem.propId);
						if (allPropItem != null)
								allPropItem.propNum = allPropItem.propNum + localItem.propNum;
				}
		}

		/// <summary>
		/// Only coins, diamonds and gacha coins are overwritten; an id not already held is
		/// added to the list.
		/// </summary>
		public void RefreshCoinAndDiamondAndEgg (string propStr)
	{
				if (propStr != String.Empty) {
			Debugger.LogError(propStr==null);
						string[] strs1 = propStr.Split (',');
						for (int i = 0; i < strs1.Length; i++) {
								PropVarDataItem item = new PropVarDataItem ();
								string[] strs2 = strs1 [i].Split (':');
								item.propId = int.Parse (strs2 [0]);
								// Ids 402 and 401 are matched first; for any other id the prop
								// table decides. An unknown id gets the placeholder, whose propId
								// 0 is not an egg coin, so it is skipped. When the id is not yet
								// held, item itself is stored and becomes oldItem, so both
								// assignments below hit the same object.
								if (item.propId == 402) {
										PropVarDataItem oldItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (item.propId);
										if (oldItem == null) {
												oldItem = item;
												PutPropItemData (item);
										}
										item.propNum = int.Parse (strs2 [1]);
										oldItem.propNum = item.propNum;
								} else if (item.propId == 401) {
										PropVarDataItem oldItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (item.propId);
										if (oldItem == null) {
												oldItem = item;
												PutPropItemData (item);
										}
										item.propNum = int.Parse (strs2 [1]);
										oldItem.propNum = item.propNum;	
								} else if (item.GetPropDicItem ().isEggCoin ()) {
										PropVarDataItem oldItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId (item.propId);
										if (oldItem == null) {
												oldItem = item;
												PutPropItemData (item);
										}
										item.propNum = int.Parse (strs2 [1]);
										oldItem.propNum = item.propNum; 
								}
						}
				}
		}
		//读取表数据
		public List<PropVarDataItem> InitDataFromHttp40 (string propStr)
	{
		// An empty string clears the whole list, and null passes the first check but not the
		// second, leaving the list unchanged. Otherwise each entry goes through PutPropItemData,
		// so counts are overwritten, and the parsed items are returned.
		List<PropVarDataItem> modifyPropVarItems = new List<PropVarDataItem> ();
				if (propStr != String.Empty) {
						if (propStr != null) {
								string[] strs1 = propStr.Split (',');
								for (int i = 0; i < strs1.Length; i++) {
										PropVarDataItem item = new PropVarDataItem ();
										string[] strs2 = strs1 [i].Split (':');
										item.propId = int.Parse (strs2 [0]);
										item.propNum = int.Parse (strs2 [1]);
										PutPropItemData (item);
										modifyPropVarItems.Add (item);
								}
						}
				} else {
			allPropLst = new List<PropVarDataItem> ();
				}
		return modifyPropVarItems;
		}

	//get prop items from changestr
	public List<PropVarDataItem> GetPropItemsFromPropStr (string propStr)
	{
		List<PropVarDataItem> modifyPropVarItems = new List<PropVarDataItem> ();
		// Only parses and does not touch allPropLst. An empty string yields an empty list.
		string[] strs1 = propStr == String.Empty ? new string[0] : propStr.Split (',');
		for (int i = 0; i < strs1.Length; i++) {
			PropVarDataItem item = new PropVarDataItem ();
			string[] strs2 = strs1 [i].Split (':');
			item.propId = int.Parse (strs2 [0]);
			item.propNum = int.Parse (strs2 [1]);
			modifyPropVarItems.Add (item);
		}
		return modifyPropVarItems;
	}

	public string GetPetsPieces()
	{
		List<PropVarDataItem> modifyPropVarItems = new List<PropVarDataItem> ();
		string propStr = String.Empty;
		// indexFlag keeps the first match free of a leading comma. For example, held type-8 props
		// 801:2 and 802:5 give 801:2,802:5. Counts of 0 or less are left out, and no match gives
		// an empty string.
		int indexFlag = 1;
		for(int i=0; i<GetAllPropDataItems().Count; i++)
		{
			if (GetAllPropDataItems()[i].GetPropDicItem().propType == 8
			    && GetAllPropDataItems()[i].propNum > 0)
			{
				string temp = GetAllPropDataItems()[i].GetPropDicItem().propId + ":" +  GetAllPropDataItems()[i].propNum;
				if (indexFlag == 1) {
				   propStr = temp;
				}  else {
				   propStr = propStr + "," + temp;
				}
				indexFlag++;
			}
		}

		return propStr;
	}

	/// <summary>
	/// Order matters. The change is added before finalValue overwrites, so finalValue decides the
	/// totals, while the skin calls below depend on the change string alone.
	/// </summary>
	public void HandleReceiveReward(string changeValue, string finalValue){
		Singleton<PropVarDataManger>.Instance.RefreshAllPropStr(changeValue);
	
		List<PropVarDataItem> changePropItems = Singleton<PropVarDataManger>.Instance.GetPropItemsFromPropStr(changeValue);
		for(int i=0; i<changePropItems.Count; i++) {
			PropVarDataItem vardItem = changePropItems[i];
			PropDicItem dicItem = vardItem.GetPropDicItem();
			if(dicItem != null ) {
				// Type 4 pieces map to a skin through the piece table. Type 6 props use their own
				// id as the skin id, which is unlocked when non-zero.
				if(dicItem.propType == 4) {
					if(Debugger.ifLog) {
						Debugger.LogError("新英雄id：" + dicItem.propId);
					}
					Singleton<HeroSkinManager>.Instance.SetHeroSkinNew(Singleton<SkinHeroPieceDicManager>.Instance.GetSkinHeroPieceDicItemOfPieceId(dicItem.propId).skinId);
				}else if(dicItem.propType == 6) {
					if(Debugger.ifLog) {
						Debugger.LogError("新英雄id：" + dicItem.propId);
					}
					int skinId = dicItem.propId;
					if(skinId != 0) {
						Debugger.LogError("vardItem.propIdvardItem.propId====="+dicItem.propId);
						Singleton<UserDataManager>.Instance.setUnlockSkinId(skinId, true);
					}
					Singleton<HeroSkinManager>.Instance.SetHeroSkinNew((int)dicItem.propId);
				}
			}
		}
		
		Singleton<PropVarDataManger>.Instance.InitDataFromHttp40(finalValue);
		// Props 401 and 402 are copied into CoinNum and DiamondNum only when they differ. Each
		// copy fires the refresh event, so the event can fire twice.
		PropVarDataItem coinItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(401);
		if (coinItem != null && coinItem.propNum != Singleton<UserDataManager>.Instance.CoinNum)
		{
			Singleton<UserDataManager>.Instance.CoinNum = coinItem.propNum;
			EventDispatcher.instance.InvokeEvent (EventNameList.eEventRefreshHomeGlodAndDiamond);
		}
		
		PropVarDataItem diamondItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(402);
		if (diamondItem != null && diamondItem.propNum != Singleton<UserDataManager>.Instance.DiamondNum)
		{
			Singleton<UserDataManager>.Instance.DiamondNum = diamondItem.propNum;
			EventDispatcher.instance.InvokeEvent (EventNameList.eEventRefreshHomeGlodAndDiamond);
		}
		//活动积分道具
		PropVarDataItem propVarDataItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(603);
		if (propVarDataItem != null && Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(3) != null)
		{
			Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(3).score = propVarDataItem.propNum;
		}
		propVarDataItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(601);
		if (propVarDataItem != null && Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(1) != null)
		{
			Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(1).score = propVarDataItem.propNum;
		}
		propVarDataItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(605);
		if (propVarDataItem != null && Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(5) != null)
		{
			Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(5).score = propVarDataItem.propNum;
		}
		propVarDataItem = Singleton<PropVarDataManger>.Instance.GetPropVarDataItemOfPropId(606);
		if (propVarDataItem != null && Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(6) != null)
		{
			Singleton<AllActivityVarSystem>.Instance.GetAllActivityVarItemOfKey(6).score = propVarDataItem.propNum;
		}
	}
}
