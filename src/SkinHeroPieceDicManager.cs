/*
 * Loads the skin piece table from CSV/skin_piece_config on first use and finds rows by piece id or
 * by skin id. Lookups are linear and return null on a miss. Both lookups call
 * GetAllSkinHeroPieceDicItems at each step, and after the first load it returns the cached list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkinHeroPieceDicManager : Singleton<SkinHeroPieceDicManager>
{
		public List<SkinHeroPieceDicItem> allSkinHeroPieceDicItem = new List<SkinHeroPieceDicItem> ();

		public int Size ()
	{
				return allSkinHeroPieceDicItem.Count;
		}

		public bool HasHaveDicItem (SkinHeroPieceDicItem item)
	{

				for (int i = 0; i < allSkinHeroPieceDicItem.Count; i++) {
						if (item.pieceId == allSkinHeroPieceDicItem [i].pieceId) 
								return true;
				}
				return false;
		}

		public void PutDataItem (SkinHeroPieceDicItem item)
	{
				if (!HasHaveDicItem (item)) {
						allSkinHeroPieceDicItem.Add (item); 
				}
		}

		public List<SkinHeroPieceDicItem> GetAllSkinHeroPieceDicItems ()
	{
				// An empty list triggers a reparse, so a table with no data rows is read from
				// Resources on every call.
				if (allSkinHeroPieceDicItem.Count > 0) 
						return allSkinHeroPieceDicItem;

		string asstName = "CSV/skin_piece_config"; 
		TextAsset asset = (TextAsset)Resources.Load (asstName);
		string strPath = asset.text;
		string str = strPath;
		if (!strPath.Equals ("")) {
				string[] strs1 = str.Split ('\n');
				// Header row 0 is skipped. Columns 0 to 2 are skin id, piece id and piece count,
				// and a repeated piece id keeps the first row.
				for(int i=1; i<strs1.Length; i++){
					if (strs1[i] == String.Empty)
						continue;
					string[] strs2 = strs1 [i].Split ('\t');
					if (strs2 [0] == String.Empty)
						continue;
						SkinHeroPieceDicItem  item = new SkinHeroPieceDicItem ();
						item.skinId = int.Parse (strs2 [0]); 
						item.pieceId = int.Parse (strs2 [1]);
						item.pieceNum = int.Parse (strs2 [2]);
						PutDataItem (item);
				}
		}

				return allSkinHeroPieceDicItem;
		}

		//获取当前碎片元素属性
		public SkinHeroPieceDicItem  GetSkinHeroPieceDicItemOfPieceId (int pieceId)
	{
				for (int i = 0; i <GetAllSkinHeroPieceDicItems().Count; i++) {
						if (pieceId == GetAllSkinHeroPieceDicItems () [i].pieceId) {
								return GetAllSkinHeroPieceDicItems ()[i];
						}
				}
				return null;
		}
		/// <summary>
		/// When several rows share a skin id, the first in file order is returned.
		/// </summary>
		public SkinHeroPieceDicItem  GetSkinHeroPieceDicItem (int skinId)
	{
				for (int i = 0; i <GetAllSkinHeroPieceDicItems().Count; i++) {
						if (skinId == GetAllSkinHeroPieceDicItems () [i].skinId) {
								return GetAllSkinHeroPieceDicItems ()[i];
						}
				}
				return null;
		}
}
