/*
 * Builds a per-box limit table from two tab-separated resources: "CSV/box_limit_config" for egg
 * boxes and "CSV/pet_box_config" for package boxes. Both files are parsed with the same column
 * layout. Loading is lazy and runs on the first call to GetAllListBoxLimitDicItem, which the
 * lookup method also calls. Entries are unique by box id together with egg type, so the same id
 * may appear once from each file.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class BoxLimitDicItem
{
	public int boxId;
	public string boxName;
	public string boxTitle;
	public int diamondNum;
	public int adcLimitNum;
	public int coinEggNum;
	public int costEggNums;
	
	public int shopId;
	/// <summary>
	/// 1为了所有的蛋，2为了那些宠物盒子
	/// </summary>
	public int eggType = TaskType.TYPE_EGG;
	/// <summary>
	/// The constructor's argument overrides the field initializer, so each row is tagged by the
	/// file it came from.
	/// </summary>
	public BoxLimitDicItem(int type){
		this.eggType = type;
	}
};


public class BoxLimitDicManager : Singleton<BoxLimitDicManager> {
	
	public List<BoxLimitDicItem> allBoxLimitDicItems = new List<BoxLimitDicItem>();
	
	public List<BoxLimitDicItem> GetAllListBoxLimitDicItem() {
		// Loads only while the list is empty; if both files yield no rows, they are read again on
		// every call.
		if (allBoxLimitDicItems.Count <= 0) {
			string csvPath = "CSV/box_limit_config";
			TextAsset textAsset = (TextAsset) Resources.Load (csvPath);
			string csvFile = textAsset.text;
			string[] allRows = csvFile.Split ('\n');
			for(int i=1,len=allRows.Length;i<len;i++){
				
				if(allRows[i] == string.Empty){
					continue;
				}
				
				string[] row= allRows[i].Split ('\t');
				if(row[0] == string.Empty){
					continue;
				}
				
				// Columns map out of order: 0 id, 4 adcLimitNum, 6 costEggNums, 7 name, 8 title, 9
				// diamondNum, 10 coinEggNum, 11 shopId. A row with fewer than 12 columns or a
				// non-numeric numeric field throws.
				BoxLimitDicItem item = new BoxLimitDicItem(TaskType.TYPE_EGG);
				item.boxId = int.Parse (row[0]);
				item.boxName = row[7];
				item.boxTitle = row[8];
				item.adcLimitNum = int.Parse (row[4]);
				item.diamondNum = int.Parse (row[9]);
				item.coinEggNum = int.Parse (row[10]);
				item.costEggNums = int.Parse (row[6]);
				item.shopId = int.Parse(row[11]);
				PutItemData(item);
				
			}
			
			
			
			csvPath = "CSV/pet_box_config";
			textAsset = (TextAsset) Resources.Load (csvPath);
			csvFile = textAsset.text;
			allRows = csvFile.Split ('\n');
			for(int i=1,len=allRows.Length;i<len;i++){
				
				if(allRows[i] == string.Empty){
					continue;
				}
				
				string[] row= allRows[i].Split ('\t');
				if(row[0] == string.Empty){
					continue;
				}
				
				// Same layout as the first file, but tagged TYPE_PKG, so a pet box id that also
				// appears as an egg box id is kept as a separate entry.
				BoxLimitDicItem item = new BoxLimitDicItem(TaskType.TYPE_PKG);
				item.boxId = int.Parse (row[0]);
				item.boxName = row[7];
				item.boxTitle = row[8];
				item.adcLimitNum = int.Parse (row[4]);
				item.diamondNum = int.Parse (row[9]);
				item.coinEggNum = int.Parse (row[10]);
				item.costEggNums = int.Parse (row[6]);
				item.shopId = int.Parse(row[11]);
				PutItemData(item);
				
			}
			
			
		}
		return allBoxLimitDicItems;
	}
	
	public void PutItemData(BoxLimitDicItem item){
		if (!HasHaveBoxLimitDicItem (item)) {
			allBoxLimitDicItems.Add (item);
		}
	}
	
	public bool HasHaveBoxLimitDicItem(BoxLimitDicItem item){
		for (int i = 0; i < allBoxLimitDicItems.Count; i++) {
			if(item.boxId == allBoxLimitDicItems[i].boxId && item.eggType == allBoxLimitDicItems[i].eggType){
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Each access goes through GetAllListBoxLimitDicItem, so the first lookup triggers loading;
	/// returns null when no row matches both boxId and eggType.
	/// </summary>
	public BoxLimitDicItem GetBoxLimitDicItemOfBoxId(int boxId, int eggType){
		for (int i = 0; i < GetAllListBoxLimitDicItem().Count; i++) {
			if(boxId == GetAllListBoxLimitDicItem()[i].boxId && eggType == GetAllListBoxLimitDicItem()[i].eggType){
				return GetAllListBoxLimitDicItem()[i];
			}
		}
		
		return null;
	}
	
}
