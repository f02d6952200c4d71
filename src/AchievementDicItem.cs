/*
 * Holds one achievement config record and expands its reward string into RewardGirdItem entries.
 * Entries are separated by commas, and each entry is a prop id and a count separated by a colon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 成就字典配置表，一条记录，用这个类的实例来存储
/// </summary>
public class AchievementDicItem
{
	public int achievementId;

	public int achievementType;

	public int requireNum;

	public int activityId;

	public string rewardStr;

	public string achievementDesc;

    public string achievementName;

    public System.Collections.Generic.List<RewardGirdItem> GetAllRewardGirdItems ()
    {
       System.Collections.Generic.List<RewardGirdItem> propLst = new System.Collections.Generic.List<RewardGirdItem> ();
		// For example, "5:100,6:2" gives (5,100) and (6,2). An empty string or an entry without a
		// colon makes int.Parse or the index throw, so a successful call always returns at least
		// one item.
		string[] temArray1 = rewardStr.Split (new char[]{ ',' });

		for (int i = 0; i < temArray1.Length; i++)
		{
			RewardGirdItem pItem = new RewardGirdItem ();
			string str = temArray1 [i];
			string[] temArray2 = str.Split (new char[]{ ':' });
			pItem.propId = int.Parse (temArray2 [0]);
			pItem.propNum = int.Parse (temArray2 [1]);
            propLst.Add(pItem);
		}
        return propLst;
	}
}
