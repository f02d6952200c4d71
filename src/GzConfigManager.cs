/*
 * Check parses the JSON text into a GzConfigItem and copies its count into
 * AdsManager.insertScreenIntervalNew; any exception is caught and logged, and the assignment is
 * skipped.
 */
using UnityEngine;
using LitJson;

public class GzConfigManager  {

    public static void Check(string configData)
    {
        try
        {
            GzConfigItem item = JsonMapper.ToObject<GzConfigItem>(configData);

            AdsManager.insertScreenIntervalNew = item.AD_INSERT_AD_OF_GAME_OVER_COUNT;
            Debug.LogError("插屏广告次数为" + AdsManager.insertScreenIntervalNew);
        }
       catch(System.Exception)
        {
            Debug.LogError("配置出错");
        }
        
    }

	
}
