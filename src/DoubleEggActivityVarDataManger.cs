/*
 * Holds runtime state for a double-egg activity: flags and dates for the activity and its
 * exchange, a list of exchange entries and a list of achievement entries. Both lists are filled
 * from outside through Put methods that drop duplicates by id. Ordered views are built by repeated
 * filtering passes over a list. Exchanges are ordered by status 1 then 0, and achievements by
 * status 2, then 1, then 3, so entries with any other status are absent from those views.
 */
using System.Collections.Generic;
using UnityEngine;

public class DoubleEggActivityVarDataItem
{
	public int exChangeId;

	public int exChangeSta;

	public int exchangedNum;
}
public class DoubleEggAchievementVarDataItem
{
	public int achievementId;
	public string achievementProgress;
	public int achievementStatus;
	public DoubleEggAchieveUpLoadItem[] taskList;	//成就下的任务

	//成就积分同步：LastScore 为 -1 表示还没同步过
	public int Score;
	public int LastScore = -1;

	public DoubleEggAchievementVarDataItem()
	{
	}

	/// <summary>
	/// Sets only Score; LastScore keeps its initial value.
	/// </summary>
	public DoubleEggAchievementVarDataItem(int score)
	{
		Score = score;
	}
};

public class DoubleEggActivityVarDataManger : Singleton<DoubleEggActivityVarDataManger>
{
	public int isActive;
	public string startDate = string.Empty;
	public string endDate = string.Empty;

	public int exchangeIsActive;
	public string exchangeStartDate = string.Empty;
	public string exchangeEndDate = string.Empty;
	public int activityNum;
	public int scoreLimit;

	public int activityGame;
	public List<DoubleEggActivityVarDataItem> doubleEggActivityVarDataItems = new List<DoubleEggActivityVarDataItem>();

	public List<DoubleEggAchievementVarDataItem> allAchievementItems = new List<DoubleEggAchievementVarDataItem>();

	public List<DoubleEggActivityVarDataItem> GetAllExchangeItems(){
		return doubleEggActivityVarDataItems;
	}

	/// <summary>
	/// Example: statuses [0, 1, 0, 1] give the two status-1 items first, then the two status-0
	/// items, each group in original order.
	/// </summary>
	public List<DoubleEggActivityVarDataItem> GetAllOrderExchangeItems(){
		List<DoubleEggActivityVarDataItem> items = new List<DoubleEggActivityVarDataItem>();
		for (int i = 0; i < GetAllExchangeItems().Count; i++) {
			DoubleEggActivityVarDataItem item = GetAllExchangeItems()[i];
			if(item.exChangeSta == 1){
				items.Add(item);
			}
		}
		for (int i = 0; i < GetAllExchangeItems().Count; i++) {
			DoubleEggActivityVarDataItem item = GetAllExchangeItems()[i];
			if(item.exChangeSta == 0){
				items.Add(item);
			}
		}

		return items;

	}

	/// <summary>
	/// Returns 2 when the activity is open and 0 otherwise; no other value is produced.
	/// </summary>
	public int DoubleEggActivityActive(){
		if (IsActivityOpen()) {
			return 2;
		} else {
			return 0;
		}
	}

	public bool IsActivityOpen(){
		return isActive == 1;
	}

	public List<DoubleEggAchievementVarDataItem> GetAchievementItemsOfDoubleEgg(){

		return SortAchievementData ();
	}

	public void PutAchievementItemData(DoubleEggAchievementVarDataItem item){
		if (!HasHaveAchievementItem (item)) {
			allAchievementItems.Add(item);
		}
	}

	public void PutItemData(DoubleEggActivityVarDataItem item){
		if (!HasHaveItem (item)) {
			doubleEggActivityVarDataItems.Add(item);
		}
	}

	/// <summary>
	/// Always returns a new, empty list.
	/// </summary>
	public List<DoubleEggAchievementVarDataItem> GetSortAchievementItems(){
		List<DoubleEggAchievementVarDataItem> alls = new List<DoubleEggAchievementVarDataItem>();

		return alls;
	}

	/// <summary>
	/// Keeps original order within each status group and leaves out achievements whose status is
	/// not 1, 2 or 3.
	/// </summary>
	public List<DoubleEggAchievementVarDataItem> SortAchievementData(){
		List<DoubleEggAchievementVarDataItem> alls = new List<DoubleEggAchievementVarDataItem>();
		for (int i = 0; i < allAchievementItems.Count; i++) {
			if(allAchievementItems[i].achievementStatus == 2){
				alls.Add(allAchievementItems[i]);
			}
		}

		for (int i = 0; i < allAchievementItems.Count; i++) {
			if(allAchievementItems[i].achievementStatus == 1){
				alls.Add(allAchievementItems[i]);
			}
		}
		for (int i = 0; i < allAchievementItems.Count; i++) {
			if(allAchievementItems[i].achievementStatus == 3){
				alls.Add(allAchievementItems[i]);
			}
		}

		return alls;
	}

	public DoubleEggAchievementVarDataItem GetEggAchievementVarDataItem(int achievementId){
		for (int i = 0; i < allAchievementItems.Count; i++) {
			if(achievementId == allAchievementItems[i].achievementId){
				return allAchievementItems[i];
			}
		}
		return null;
	}
		

	/// <summary>
	/// Linear scan by exChangeId; returns null when none matches.
	/// </summary>
	public DoubleEggActivityVarDataItem getDoubleEggActivityItemOfKey(int exchangeId){
		for (int i = 0; i < doubleEggActivityVarDataItems.Count; i++) {
			if(exchangeId == doubleEggActivityVarDataItems[i].exChangeId){
				return doubleEggActivityVarDataItems[i];
			}
		}
		return null;
	}
	
	public bool HasHaveAchievementItem(DoubleEggAchievementVarDataItem item){
		for (int i = 0; i < allAchievementItems.Count; i++) {
			if(item.achievementId == allAchievementItems[i].achievementId){
				return true;
			}
		}
		
		return false;
	}



	public bool HasHaveItem(DoubleEggActivityVarDataItem item){
		for (int i = 0; i < doubleEggActivityVarDataItems.Count; i++) {
			if(item.exChangeId == doubleEggActivityVarDataItems[i].exChangeId){
				return true;
			}
		}
		
		return false;
	}

	public bool IsExchangeIsOpen(){
		if(exchangeIsActive == 1){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// True when either the activity or its exchange is active; each call also writes the result
	/// and exchangeIsActive to the error log.
	/// </summary>
	public bool IsShowActivity(){
		bool isShow = false;
		if (isActive == 1) {
			isShow = true;
		} else if (exchangeIsActive == 1) {
			isShow = true;
		} else {
			isShow = false;
		}

		Debugger.LogError("return isShow;\t\treturn isShow;\t\treturn isShow;\t\t" + isShow + "exchangeIsActive" + exchangeIsActive);
		return isShow;
	}
}
