using UnityEngine;
using System.Collections.Generic;
public class GzPayData : MonoBehaviour {


	/// <summary>
	/// Shared across all instances and loaded once; later initStoreData calls keep the first list.
	/// </summary>
	public static List<DiamondItemData> list = null;

	public GzPayData()
	{
	}

	// Use this for initialization
	void Start () {
	
		initStoreData ();


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Inits the store data.
	/// </summary>
	public void initStoreData()
	{
		if (list == null) {
			list = Singleton<StoreDataManager>.Instance.getDiamondDataList ();
		}
		
	}


	/// <summary>
	/// Gets the diamond item data of I.
	/// </summary>
	/// <returns>The diamond item data of I.</returns>
	/// <param name="productId">Product identifier.</param>
	public static DiamondItemData GetDiamondItemDataOfID(string productId)
	{
		// Returns null both when the store list was never loaded and when no item matches the id.
		if(list == null) {
			
			Debug.LogError("购买道具信息为空");
			return null;
			
		}
		
		for (int i = 0; i < list.Count; i++) {
			
			// Linear search by exact, case-sensitive id; the first match wins.
			if(list[i].id == productId)
			{
				
				return  list[i];
				
			}
			
		}
		
		return null;
	}

}
