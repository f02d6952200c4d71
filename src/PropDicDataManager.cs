/*
 * Loads the prop table from the CSV/prop_config resource and answers lookups by prop id. The
 * cached list is reused while it is non-empty; if no row survives parsing, the file is parsed
 * again on the next call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PropDicDataManager : Singleton<PropDicDataManager>
{
		public List<PropDicItem> allPropItems = new List<PropDicItem> ();

		public const string eggCoin = "扭蛋币";
		public const int IS_VAID = 1;

		//获取道具物料表
		public List<PropDicItem> GetAllPropItems ()
	{
		if (allPropItems.Count > 0) 
						return allPropItems;

		string asstName = "CSV/prop_config"; 
		TextAsset asset = (TextAsset)Resources.Load (asstName);
		string strPath = asset.text;
		string str = strPath;
		if (!strPath.Equals ("")) {	
			//获取物料表
			string[] strs1 = str.Split ('\n');
			// Row 0 is a header and is skipped. Columns are tab-separated: columns 0 to 5 and 7
			// are read, and column 6 is not. Rows whose vaid is not 1 are dropped, and a repeated
			// propId keeps the first row.
			for (int i = 1; i < strs1.Length; i++) {
				if (strs1[i] == String.Empty)
					continue;
				//切割每行的数据
				string[] strs2 = strs1 [i].Split ('\t');
				if (strs2 [0] == String.Empty)
					continue;
				//获取物料数据
				PropDicItem item = new PropDicItem ();
				item.propId = int.Parse (strs2 [0]); 
				item.propType = int.Parse (strs2 [1]);
				item.propName = strs2 [2];
				item.propTagType = int.Parse (strs2 [3]);
				item.vaid = int.Parse (strs2 [4]);
				item.propSprite = strs2 [5].Trim ();
				item.quality = int.Parse (strs2 [7]);
				if (item.vaid == IS_VAID)
					PutPropItemData (item);	
			}
		}
		return allPropItems;
	}

		public void PutPropItemData (PropDicItem item)
	{
				if (!HasHavePropItem (item)) {
						allPropItems.Add (item); 
				}
		}

		#region
		//转化道具属性
		public PropDicItem getPropDicItemOfKey (int propId)
		{

				// Never returns null: an unknown id gets a new placeholder with sprite weizhi,
				// type 99 and propId 0.
				PropDicItem invalidPropDicItem = new PropDicItem ();
				invalidPropDicItem.propSprite = "weizhi";
				invalidPropDicItem.propType = 99;
				for (int i = 0; i<GetAllPropItems().Count; i++) {
			if (GetAllPropItems()[i].propId == propId)
				{
							return GetAllPropItems () [i];
					}
			}
				return invalidPropDicItem;
		}


		//判断道具表中是否有该道具
		public bool HasHavePropItem (PropDicItem item)
	{
				for (int i = 0; i<allPropItems.Count; i++) {
						if (allPropItems [i].propId == item.propId) 
								return true;
			
				}
				return false;
		}
		#endregion
}
