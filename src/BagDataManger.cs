/*
 * Keeps the player's held props as a list of id-and-count pairs and builds such pairs from server
 * prop strings. The other methods that take a prop string each parse it with
 * GetPropItemsFromPropStr: RefreshAllPropStr swaps the held list and RefreshCoinAndDiamondAndEgg
 * lowers held counts in place. InitDataFromHttp40 and HandleReceiveReward leave the held list
 * alone and only drive PackageCategoryUI and PackageCategoryPanel.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;


public class PropVarDataItem
{   
	public  int propId;
	public  int propNum;
	
	/// <summary>
	/// Looks the entry up in ConfigManager on every call; nothing is cached on the item.
	/// </summary>
	public  PropDicItem  GetPropDicItem()
	{
		return ConfigManager.GetPropDicItem(propId);
	}
}

public class PropVarDataManger:Singleton<PropVarDataManger>
{
    /// <summary>
    /// Callers of GetAllPropDataItems get this list itself. RefreshAllPropStr replaces it, so a
    /// reference taken earlier keeps the old entries.
    /// </summary>
    public List<PropVarDataItem> allPropLst = new List<PropVarDataItem>();

    public List<PropVarDataItem> GetAllPropDataItems()
    {
        return allPropLst;
    }


    /// <summary>
    /// Appends without merging, so a second item with the same propId is kept, but lookups by id
    /// return the first match.
    /// </summary>
    public void PutPropItemData(PropVarDataItem item)
    {
        allPropLst.Add(item);
    }

    public PropVarDataItem GetPropVarDataItemOfPropId(int propId)
    {
        foreach (var item in allPropLst)
        {
            if (item.propId == propId)
                return item;
        }
        return null;
    }


    public int GetPropVarCountOfPropId(int propId)
    {
        PropVarDataItem varItem = GetPropVarDataItemOfPropId(propId);
        return varItem != null ? varItem.propNum : 0;
    }
    
    public bool HasHavePropItem(PropVarDataItem item)
    {
        PropVarDataItem haveItem = GetPropVarDataItemOfPropId(item.propId);

        // Held 5 and asked 3 gives true, and held 2 gives false. An unheld id gives false even
        // when item.propNum is 0.
        return (haveItem != null && haveItem.propNum >= item.propNum);
    }

    public void RefreshAllPropStr(string propStr)
    {
        allPropLst = GetPropItemsFromPropStr(propStr);
    }

    public void RefreshCoinAndDiamondAndEgg(string propStr)
    {
        List<PropVarDataItem> coinAndDiamondAndEggLst = GetPropItemsFromPropStr(propStr);

        for (int i = 0; i < coinAndDiamondAndEggLst.Count; i ++ )
        {
            PropVarDataItem curItem = coinAndDiamondAndEggLst[i];
            // An incoming id that is not held yet is skipped.
            PropVarDataItem oldItem = GetPropVarDataItemOfPropId(curItem.propId);
            // Only decreases apply. With 10 held and 7 incoming, the held object is set to 7 in
            // place and a consumption of 3 is reported; 12 incoming leaves 10.
            if(oldItem == null || curItem.propNum>=oldItem.propNum)
                continue;
            else
            {
                int delta = oldItem.propNum - curItem.propNum;
                oldItem.propNum = curItem.propNum;

                ClientAnalyticsManager.PropConsume(curItem.propId.ToString(), delta, "");
            }
        }
    }



    public List<PropVarDataItem> InitDataFromHttp40(string propStr)
    {       
        List<PropVarDataItem> getLst = new List<PropVarDataItem>();

        List<PropVarDataItem> lst = GetPropItemsFromPropStr(propStr);

        foreach(PropVarDataItem item in lst)
		{
			// The "" + enum form compares against the member's name. Virtual props and the Coin
			// and Diamond ids are left out of getLst.
			if(item.GetPropDicItem().propType.Equals(""+ENUM_PROP_TYPE.PROP_TYPE_VIRTUAL))
				continue;
			if(item.propId == (int)PropDicIdSet.Coin || item.propId == (int)PropDicIdSet.Diamond)
				continue;

			getLst.Add(item);
		}

		// Letters are queued for every kept item before AcquireSucc. Description pages are then
		// set per item, and AllPropsRefresh runs once at the end.
		foreach(PropVarDataItem item in getLst)
		{
			PackageCategoryUI.AddShowLessLetter(item);
		}

		PackageCategoryPanel.AcquireSucc();
        // Applies the same two filters to the full list. SetGetOldDemonsLetter runs once for each
        // matching letter item.
        foreach (PropVarDataItem item in lst)
        {       

			if(item.GetPropDicItem().propType.Equals(""+ENUM_PROP_TYPE.PROP_TYPE_VIRTUAL))
				continue;
			if(item.propId == (int)PropDicIdSet.Coin || item.propId == (int)PropDicIdSet.Diamond)
				continue;		
            PackageCategoryPanel.SetGetPropDescPageUI(item.propId, item.propNum);

            if (item.propId == (int)PropDicId.OldDemonsLetter1 || item.propId == (int)PropDicId.OldDemonsLetter2 ||
                item.propId == (int)PropDicId.OldDemonsLetter3 || item.propId == (int)PropDicId.OldDemonsLetter4)
            {
                PackageCategoryPanel.SetGetOldDemonsLetter();
            }
        }



		PackageCategoryPanel.AllPropsRefresh();

        return getLst;
    }


    public List<PropVarDataItem> GetPropItemsFromPropStr(string propStr)
    {
        List<PropVarDataItem> lst = new List<PropVarDataItem>();

        propStr = CStringResourceManager.Instance.StandardStrCxy(propStr);
        XmlDocument root = ConfigParser.ParseString(propStr);
        // If no node matches, table is null and the loop throws. Otherwise each child node becomes
        // one item, in document order.
        XmlNode table = root.SelectSingleNode(ConstDefineGM2.TableCircle);
        foreach (XmlNode node in table.ChildNodes)
        {
            int propId = ConfigParser.GetIntAttribute(node, "propId");
            int propNum = ConfigParser.GetIntAttribute(node, "propNum");
            PropVarDataItem item = new PropVarDataItem();
            item.propId = propId;
            item.propNum = propNum;
            lst.Add(item);
        }

        return lst;
    }


    public string GetPetsPieces()
    {
        string piecesStr = "";

        foreach (PropVarDataItem item in allPropLst)
        {
            // Each piece name is followed by " #", so pieces A and B give "A #B #"; with no pieces
            // the result is an empty string.
            if (item.GetPropDicItem().IsPiece)
                piecesStr += item.GetPropDicItem().name + " #";
        }

        return piecesStr;
    }


    public void HandleReceiveReward(string propStr, string type)
    {
        List<PropVarDataItem> lst = GetPropItemsFromPropStr(propStr);

        foreach (PropVarDataItem item in lst)
        {  
			if(item.GetPropDicItem().propType.Equals(""+ENUM_PROP_TYPE.PROP_TYPE_VIRTUAL))
				continue;
			if(item.propId == (int)PropDicIdSet.Coin || item.propId == (int)PropDicIdSet.Diamond)
				continue;
			
            PackageCategoryPanel.SetGetPropDescPageUI(item.propId, item.propNum);

            if (item.propId == (int)PropDicId.OldDemonsLetter1 || item.propId == (int)PropDicId.OldDemonsLetter2 ||
            item.propId == (int)PropDicId.OldDemonsLetter3 || item.propId == (int)PropDicId.OldDemonsLetter4)
            {
                PackageCategoryPanel.SetGetOldDemonsLetter();
            }
        }


        // type is compared to the enum member's name, and any other value falls through to
        // AcquireSucc.
        if (type == "" + ENUM_ATTACH_TYPE.TYPE_ACHIEVE)
        {
            PackageCategoryPanel.AcquireSucc2();
        }
        else
            PackageCategoryPanel.AcquireSucc();


        // Every parsed item, including the virtual, Coin and Diamond ones skipped above, goes to
        // AddShowLessLetter, and this happens after the acquire call.
        for (int i = 0; i < lst.Count; i++)
        {
            PackageCategoryUI.AddShowLessLetter(lst[i]);
        }

        PackageCategoryPanel.AllPropsRefresh();
    }
}
