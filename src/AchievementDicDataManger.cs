/*
 * Reads the achievement table from a tab-separated text asset under Resources on first request,
 * builds one AchievementDicItem per data row and keeps them in a list shared through the
 * singleton. Lookups by ID go through the loader, so the table fills on first use. Rows pass
 * through PutAchievementItemData, which keeps only the first row for each achievementId.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 成就表，用于读取 全部的 成就 item。
/// </summary>
public class AchievementDicDataManger : Singleton<AchievementDicDataManger>
{
    public List<AchievementDicItem> allAchievementDicItemLst = new List<AchievementDicItem>();

    public List<AchievementDicItem> GetAllAchievementDicItemData()
    {
        // The list doubles as the cache; if the file yields no rows it stays empty and the asset
        // is read again on every call.
        if (allAchievementDicItemLst.Count > 0)
        {
            return allAchievementDicItemLst;
        }
		
		string path = "CSV/achievement_config";
		TextAsset fileAsset = (TextAsset)UnityEngine.Resources.Load(path);
		string data = fileAsset.text;
		 
        string[] lines = data.Split (new char[]{'\n'});
			
		// Index starts at 1 so the header row is skipped.
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i] == string.Empty)
				continue;
			
			// Columns in order: id, type, required count, activity id, reward, name, description.
			// A row beginning 1001, 1, 50, 3 gives achievementId 1001 and requireNum 50. Fewer
			// than seven columns, or a non-number in the first four, throws.
			string[] splitLine = lines[i].Split (new char[]{'\t'});
			if (splitLine[0] == string.Empty)
				continue;
			
            AchievementDicItem item = new AchievementDicItem();
            item.achievementId = int.Parse(splitLine[0]);
            item.achievementType = int.Parse(splitLine[1]);
            item.requireNum = int.Parse(splitLine[2]);
            item.activityId = int.Parse(splitLine[3]);
            item.rewardStr = splitLine[4];
            item.achievementName = splitLine[5];
            item.achievementDesc = splitLine[6];

            PutAchievementItemData(item);
		}
        return allAchievementDicItemLst;
    }
	
	
	
    /// <summary>
    /// 没有的话，就添加进去
    /// </summary>
    public void PutAchievementItemData(AchievementDicItem item)
    {
        if (!HasHaveAchievementItem(item))
        {
            allAchievementDicItemLst.Add(item);
        }
    }

    /// <summary>
    /// 根据ID获取本地静态表数据
    /// </summary>
    /// <param name="achievementId">成就ID</param>
    public AchievementDicItem getPropDicItemOfKey(int achievementId)
    {
        AchievementDicItem item = new AchievementDicItem(); ;
        // Linear search over the cached table; returns null when no row has that ID.
        for (int i = 0; i < GetAllAchievementDicItemData().Count; i++)
        {
            if (GetAllAchievementDicItemData()[i].achievementId == achievementId)
            {
                return GetAllAchievementDicItemData()[i];
            }
        }
        return null;
    }

    public bool HasHaveAchievementItem(AchievementDicItem item)
    {
        for (int i = 0; i < allAchievementDicItemLst.Count; i++)
        {
            if (allAchievementDicItemLst[i].achievementId == item.achievementId)
            {
                return true;
            }
        }
        return false;
    }
}
