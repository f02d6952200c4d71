/*
 * Loads a tab-separated table from Resources into the RechargeDoubleSystem singleton and looks
 * entries up by name. Both GetAllRechargeDoubleItems and GetRechargeDoubleOfKey trigger the load
 * when the list is empty, and PutItemData skips names already present.
 */
using UnityEngine;
using System.Collections.Generic;

public class RechargeDoubleItem
{
    public string recharge_item_name;
    public int recharge_get_num;
    public int recharge_extra_num;
}

public class RechargeDoubleSystem : Singleton<RechargeDoubleSystem>
{
    public List<RechargeDoubleItem> allRechargeDoubleItems = new List<RechargeDoubleItem>();

    public List<RechargeDoubleItem> GetAllRechargeDoubleItems()
    {
        // Loading runs only while the list is empty; a table with no usable rows is read again on
        // every call.
        if (allRechargeDoubleItems.Count <= 0)
        {
            string url = "CSV/tb_z_rechange_extra_num";
            TextAsset textAsset = (TextAsset)Resources.Load(url);
            string textAssetStr = textAsset.text;
            string[] textStrSize = textAssetStr.Split('\n');
            // Row 0 is a header and is skipped by starting at 1. Columns are name, get count and
            // extra count; int.Parse throws on a non-numeric count.
            for (int i = 1, length = textStrSize.Length; i < length; i++)
            {
                if (textStrSize[i] == string.Empty)
                    continue;
                string[] strLine = textStrSize[i].Split('\t');
                if (strLine[0] == string.Empty)
                    continue;

                RechargeDoubleItem item = new RechargeDoubleItem();
                item.recharge_item_name = strLine[0];
                item.recharge_get_num = int.Parse(strLine[1]);
                item.recharge_extra_num = int.Parse(strLine[2]);
                PutItemData(item);
            }
        }
        return allRechargeDoubleItems;
    }

    public void PutItemData(RechargeDoubleItem sys)
    {
        // The first row with a given name wins; later rows with the same name are ignored.
        if (!HasHaveCurActivityEggTypeSystem(sys))
            allRechargeDoubleItems.Add(sys);
    }

    public bool HasHaveCurActivityEggTypeSystem(RechargeDoubleItem system)
    {
        for (int i = 0; i < allRechargeDoubleItems.Count; i++)
        {
            if ( system.recharge_item_name == allRechargeDoubleItems[i].recharge_item_name)
                return true;
        }
        return false;
    }

    public RechargeDoubleItem GetRechargeDoubleOfKey(string name)
    {
        if (allRechargeDoubleItems.Count <= 0)
        {
            GetAllRechargeDoubleItems();
        }

        for(int i = 0 ; i < allRechargeDoubleItems.Count ; i++)
        {
            if (name == allRechargeDoubleItems[i].recharge_item_name)
                return allRechargeDoubleItems[i];
        }

        // A missing name returns a new item with a null name and zero counts rather than null.
        return new RechargeDoubleItem();
    }
}
