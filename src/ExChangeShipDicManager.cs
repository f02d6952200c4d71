/*
 * Loads exchange definitions from the tab-separated "CSV/integral_config" resource on first use
 * and caches them, unique by item id. It offers lookup by id and a readable text line for an
 * entry. When no entry matches an id, getExchangeEventContent returns a fallback message
 * containing that id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExChangeShipDicItem
{
	public int itemId;
	public int exchangePropId;
	public int propId;
	public int propNum;
	public int limitType;
	public int limitNum;
	public int exchangePropNum;
	public int activityType;
	public string eventContent;

	public string getEventContent(){
		// Joins itemId, a fixed label, eventContent and propNum; for example id 5, content "X" and
		// count 3 give "ID5", the label, "X : 3".
		return "ID" + itemId + "道具" + eventContent + " : " + propNum;
	}
}

public class ExChangeShipDicDataManager : Singleton<ExChangeShipDicDataManager>
{
	public List<ExChangeShipDicItem> allExChangeDicItems = new List<ExChangeShipDicItem>();
	
	public List<ExChangeShipDicItem> GetAllExChangeDicItems() {

		// Once any entry is cached, the file is not read again.
		if (allExChangeDicItems.Count > 0) {
			return allExChangeDicItems;
		}
		string csvPath = "CSV/integral_config";
		TextAsset textAsset = (TextAsset) Resources.Load (csvPath);
		string csvFile = textAsset.text;
		string[] allRows = csvFile.Split ('\n');

		for(int i=1;i<allRows.Length;i++){
			
			if(allRows[i] == string.Empty){
				continue;
			}
			
			string[] row= allRows[i].Split ('\t');
			if(row[0] == string.Empty){
				continue;
			}
			
			// Column 8 is not read; eventContent comes from column 9, so each row needs at least
			// 10 columns and numeric values in columns 0–7.
			ExChangeShipDicItem item = new ExChangeShipDicItem();
			item.itemId =  int.Parse (row[0]);
			item.exchangePropId = int.Parse (row[1]);
			item.exchangePropNum = int.Parse (row[2]);
			item.propId = int.Parse (row[3]);
			item.propNum = int.Parse (row[4]);
			item.limitType = int.Parse (row[5]);
			item.limitNum = int.Parse (row[6]);
			item.activityType = int.Parse (row[7]);
			item.eventContent = row[9];
			PutExChangeDicData(item);
			
		}

		return allExChangeDicItems;
	}
	
	public void PutExChangeDicData(ExChangeShipDicItem item){
		if (!HasHaveExChangeItem (item)) {
			allExChangeDicItems.Add (item);
		}
	}
	
	public bool HasHaveExChangeItem(ExChangeShipDicItem item){
		for (int i = 0; i < allExChangeDicItems.Count; i++) {
			if(item.itemId == allExChangeDicItems[i].itemId ){
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// The loop condition calls GetAllExChangeDicItems, which loads the file on first use. The body
	/// then reads the cached list directly.
	/// </summary>
	public ExChangeShipDicItem GetExChangeDicItemOfId(int id){
		for (int i = 0; i < GetAllExChangeDicItems().Count; i++) {
			if(allExChangeDicItems[i].itemId == id ){
				return allExChangeDicItems[i];
			}
		}
		
		return null;
	}

	/// <summary>
	/// Falls back to a message containing the id when no entry matches; otherwise the entry is
	/// looked up a second time to build its text.
	/// </summary>
	public string getExchangeEventContent(int id){
		ExChangeShipDicItem exChangeShipDicItem = GetExChangeDicItemOfId (id);
		if (exChangeShipDicItem == null) {
			return "未知的兑换项" + id;
		} else {


			return GetExChangeDicItemOfId (id).getEventContent ();
		}
	}



}
