/*
 * Loads box contents from the tab-separated "CSV/box_config" resource into groups keyed by box
 * type, and keeps a runtime list of per-box activity settings split by egg type.
 * GetAllActivityEggSystems parses the file on first use. Each data row's column 4 picks or creates
 * a BoxEggActivityDicSystem, and columns 0–2 become an item added to that group.
 * BoxEggActivityVarSystem is filled from outside through PutItemData, keyed by the pair of box id
 * and egg type. Its coin checks read the matching limit row from BoxLimitDicManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ActivityVarItem
{
	public int ActivityId;
	public int IsActive;

	public int exchangeIsActive;

};
public class BoxEggActivityDicItem
{
	public int id;
	public int propId;
	public int propNum;
};

/// <summary>
/// Groups all config items that share one boxType; within a group, items are unique by id.
/// </summary>
public class BoxEggActivityDicSystem{

	public int boxType;
	
	public List<BoxEggActivityDicItem> allBoxLst = new List<BoxEggActivityDicItem>();

	/// <summary>
	/// Linear scan; returns the first item with that id, or null when none matches.
	/// </summary>
	public BoxEggActivityDicItem GetBoxEggActivityDicItemOfId(int id){

		for (int i = 0; i < allBoxLst.Count; i++) {
			if(allBoxLst[i].id == id){
				return allBoxLst[i];
			}
		}
		return null;
	}

	/// <summary>
	/// An item whose id is already present is silently ignored, so the first row read for an id
	/// wins.
	/// </summary>
	public void PueItemData(BoxEggActivityDicItem item){
		if (!HasHaveBoxEggActivityItem(item)) {
			allBoxLst.Add(item);
		}
	}

	public bool HasHaveBoxEggActivityItem(BoxEggActivityDicItem item){
		for (int i = 0; i < allBoxLst.Count; i++) {
			if(item.id == allBoxLst[i].id){
				return true;
			}
		}

		return false;
	}


}

public class BoxEggActivityDicDataManager  : Singleton<BoxEggActivityDicDataManager>
{
	public List<BoxEggActivityDicSystem> allActivityEggSystems = new List<BoxEggActivityDicSystem>();
	public List<BoxEggActivityDicSystem> GetAllActivityEggSystems() {
		// The file is parsed only while the list is empty: if a system was added through
		// PutItemData before the first call, the file is never read, and if the file yields no
		// rows it is re-read on every call.
		if (allActivityEggSystems.Count <= 0) {
						string csvPath = "CSV/box_config";
						TextAsset textAsset = (TextAsset)Resources.Load (csvPath);
						string csvFile = textAsset.text;
						string[] allRows = csvFile.Split ('\n');
						// Starts at 1 to skip the header row.
						for (int i = 1, len = allRows.Length; i < len; i++) {
								if (allRows [i] == string.Empty) {
										continue;
								}
								string[] row = allRows [i].Split ('\t');
								// Blank lines and rows with an empty first column are skipped;
								// other rows need at least 5 columns and numeric values in columns
								// 0, 1, 2 and 4, or int.Parse and indexing throw.
								if (row [0] == string.Empty) {
										continue;
								}

								int boxType = int.Parse (row [4]);
								// Rows sharing a column-4 value, for example two rows with box
								// type 3, end up in the same system; the first such row creates
								// it.
								BoxEggActivityDicSystem system = GetBoxEggActivityDicSystemOfBoxType (boxType);

								if (system == null) {
										system = new BoxEggActivityDicSystem ();
										system.boxType = boxType;
										PutItemData (system);
								}
				
								BoxEggActivityDicItem item = new BoxEggActivityDicItem ();
								item.id = int.Parse (row [0]);
								item.propId = int.Parse (row [1]);
								item.propNum = int.Parse (row [2]);
				
								system.PueItemData (item);
							
						}
				}
		return allActivityEggSystems;
	}

	/// <summary>
	/// Linear scan by boxType; returns null when no group has that type.
	/// </summary>
	public BoxEggActivityDicSystem GetBoxEggActivityDicSystemOfBoxType(int boxType){
		for (int i = 0; i < allActivityEggSystems.Count; i++) {
			if(boxType == allActivityEggSystems[i].boxType){
				return allActivityEggSystems[i];
			}
		}

		return null;
	}

	public void PutItemData(BoxEggActivityDicSystem sys){
				if (!HasHaveCurActivityEggTypeSystem (sys)) {
						allActivityEggSystems.Add (sys);			
				}
		}



	public bool HasHaveCurActivityEggTypeSystem(BoxEggActivityDicSystem system){
		for (int i = 0; i < allActivityEggSystems.Count; i++) {
						if (system.boxType == allActivityEggSystems [i].boxType) {
								return true;			
						}
				}

		return false;
		}

	/// <summary>
	/// Counts only groups already loaded, so it is 0 until GetAllActivityEggSystems has run.
	/// </summary>
	public int GetBoxTypeNums(){
		return allActivityEggSystems.Count;	
	}

}

public class BoxEggActivityVarItem
{
	public int isActive;
	public int boxId;
	public string startDate;
	public string endDate;
	public int coinNum;
	public int advNum;
	public int cost;
	public int propId;
	public int eggType = TaskType.TYPE_EGG;//默认的类型是Egg

	public int petBoxIsActive;

	/// <summary>
	/// Reads the limit row matching both boxId and eggType, which loads the limit files on first
	/// use; returns null when no row matches.
	/// </summary>
	public BoxLimitDicItem GetBoxLimitDicItem(){
		return BoxLimitDicManager.Instance.GetBoxLimitDicItemOfBoxId (boxId, eggType);
	}
};
public class BoxEggActivityVarSystem : Singleton<BoxEggActivityVarSystem>
{
	public int boxIsActive;

	public List<BoxEggActivityVarItem> allBoxVarItems = new List<BoxEggActivityVarItem>();

	/// <summary>
	/// Builds a fresh list: the egg entry for box 1 first, then the other egg entries in insertion
	/// order, then every package entry. When no egg entry for box 1 is stored, the first element is
	/// null.
	/// </summary>
	public List<BoxEggActivityVarItem> GetAllBoxVarItems() {
		List<BoxEggActivityVarItem> items =	new List<BoxEggActivityVarItem>();
		BoxEggActivityVarItem item = GetBoxEggActivityVarItemOfDefaultEggTypeBoxId (1);
		items.Add (item);

		for (int i = 0; i < allBoxVarItems.Count; i++) {
			if(allBoxVarItems[i].boxId != 1 && allBoxVarItems[i].eggType == TaskType.TYPE_EGG){
				items.Add(allBoxVarItems[i]);
			}
		}


		for (int i = 0; i < allBoxVarItems.Count; i++) {
			if(allBoxVarItems[i].eggType == TaskType.TYPE_PKG){
				items.Add(allBoxVarItems[i]);
			}
		}

		return items;
	}

	public int Size(){
		return allBoxVarItems.Count;
	}
	/// <summary>
	/// Stores only entries with isActive equal to 1 that are not already present for the same box
	/// id and egg type.
	/// </summary>
	public void PutItemData(BoxEggActivityVarItem varItem){
		if (!HasHaveBoxEggActivityVarItem (varItem) && varItem.isActive == 1) {
			allBoxVarItems.Add (varItem);	
		}
	}
	/// <summary>
	/// Checks three fixed combinations: egg box 1, egg box 2 and package box 2. The
	/// non-short-circuit | evaluates all three.
	/// </summary>
	public bool HasAdvAndCoinNums(){
		bool c1 = HasAdvAndCoinNums (TaskType.TYPE_EGG, 1);
		bool c2 = HasAdvAndCoinNums (TaskType.TYPE_EGG, 2);
		bool c3 = HasAdvAndCoinNums (TaskType.TYPE_PKG, 2);

		return c1 | c2 | c3;
	}

	/// <summary>
	/// The ad branch takes priority: when advNum is positive the result depends only on video-ad
	/// support, and coins are not checked. Otherwise coinNum must be positive and the user's coins
	/// must reach the limit row's coinEggNum. Example: coinNum 1, coinEggNum 50, CoinNum 40 gives
	/// false.
	/// </summary>
	public bool HasAdvAndCoinNums(int eggType, int boxID){
		if (GetBoxEggActivityVarItemOfBoxId (boxID, eggType) == null) {
			return false;
		}
		if (GetBoxEggActivityVarItemOfBoxId (boxID, eggType).advNum > 0) {
			if(GzAdManager.IsSupportVedioAd()) {
				return true;  
			}
			return false;
		} else if (GetBoxEggActivityVarItemOfBoxId (boxID, eggType).coinNum > 0 
		           && UserDataManager.Instance.CoinNum >= GetBoxEggActivityVarItemOfBoxId (boxID, eggType).GetBoxLimitDicItem ().coinEggNum ) {
			return true;
		} 

		return false;
	}
	/// <summary>
	/// Identity is the pair of boxId and eggType, so one box id can be stored once as an egg and
	/// once as a package.
	/// </summary>
	public bool HasHaveBoxEggActivityVarItem(BoxEggActivityVarItem varItm){
		for (int i = 0; i < allBoxVarItems.Count; i++) {
			if(varItm.boxId == allBoxVarItems[i].boxId && varItm.eggType == allBoxVarItems[i].eggType){
				return true;
			}
		}

		return false;
	}

	public BoxEggActivityVarItem GetBoxEggActivityVarItemOfDefaultEggTypeBoxId(int boxId){
		return GetBoxEggActivityVarItemOfBoxId (boxId,TaskType.TYPE_EGG);
	}

	public BoxEggActivityVarItem GetBoxEggActivityVarItemOfBoxId(int boxId, int eggType){
		for (int i = 0; i < allBoxVarItems.Count; i++) {
			if(boxId == allBoxVarItems[i].boxId && allBoxVarItems[i].eggType == eggType){
				return allBoxVarItems[i];
			}
		}

		return null;
	}

	/// <summary>
	/// True when an active egg entry for box id 2 is stored.
	/// </summary>
	public bool IsDoubleEggOpen(){
		bool isOpen = false;
		foreach (BoxEggActivityVarItem curVarItem in allBoxVarItems) {
			if(curVarItem.boxId == 2 && curVarItem.isActive == 1 && curVarItem.eggType == TaskType.TYPE_EGG){
				isOpen = true;
				break;
			}
		}

		return isOpen;
	}
	
}
