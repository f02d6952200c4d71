/*
 * Provides time constants and helpers for local time text, UTC offset and epoch seconds.
 * getVedioTime also builds a "#"-separated list of times from the stored value, keeping a fixed
 * window of recent entries.
 */
using LuaFramework;
using System;

public class TimeHelper
{
    /// <summary>
    /// A day in seconds: 86400; hour is 3600 seconds.
    /// </summary>
    public static int day = 3600 * 24;
    public static long hour = 3600;
    public static int day_vedio = 6;
	public static string strSplit = "#";
    public static string getCurTimeString()
    {      
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm");
    }
    
    public static string GetTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); //当地时区
        // Appending seven zeros turns seconds into ticks of 100 ns; "1" becomes 10000000 ticks,
        // one second after the local epoch.
        long lTime = long.Parse(timeStamp + "0000000"); //timeStamp是服务端提供的时间戳数据
        TimeSpan toNow = new TimeSpan(lTime); //当地时间与新时间的差距
        string result = dtStart.Add(toNow).ToString("yyyy-MM-dd HH:mm");
        return result;
    }
    
    public static long getUtcHour()
    {
        // Only whole hours are returned, so a +5:30 offset gives 5.
        return TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).Hours;
    }

    public static long getUtcSecond()
    {
        return (long)(DateTime.UtcNow - DateTime.Parse("1970-1-1")).TotalSeconds;
    }
	
    public static string getVedioTime(string utctime)
    {
		string time = string.Empty;
        string result = Singleton<NativeDataManager>.Instance.getSixVedioUtctime();
        if (!string.IsNullOrEmpty(result))
        {
            string[] arr1 = result.Split(new char[] { strSplit[0] });
			// With six or more parts, the first is dropped and parts 1 to 5 are kept:
			// "a#b#c#d#e#f" plus "g" gives "b#c#d#e#f#g"; empty parts are skipped.
			if(arr1.Length >= 6)
			{
				for(int i = 1;i < 6;i++)
				{
					if(!string.IsNullOrEmpty(arr1[i]))
					{
						time = time + arr1[i] + strSplit;
					}
				}
			}
			else
			{
				// With fewer parts the whole stored string is kept; an empty stored value returns
				// utctime alone.
				time = result + strSplit;
			}
        }
		time += utctime; 
	
        return time;
    }
}
