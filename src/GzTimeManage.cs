/*
 * Keeps named stopwatch entries (GzTimeItem) in a lazily created singleton and converts server
 * millisecond timestamps into dates, remaining time and expiry checks. Timing runs in order:
 * addStartTime, then setEndTime, then getDiffSeconds or getDiffTimeStr for the same key. Reading
 * or ending a key that was never started logs an error and returns a fallback value. The timestamp
 * helpers treat values as milliseconds since the 1970 epoch and compare them against UTC now.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class GzTimeManage
{

    public const string START_GAME_CONSUME_TIME = "START_GAME_CONSUME_TIME";
    public const string GET_CDN_CONSUME_TIME = "GET_CDN_CONSUME_TIME";

    static GzTimeManage instance = null;
    
    public static GzTimeManage Instance 
    {
        get
        {
            if (instance == null)
            {
                instance = new GzTimeManage();
            }
            return instance;
        }
    }

    /// <summary>
    /// Integer keys go through ToString, so 5 and "5" use the same entry.
    /// </summary>
    Dictionary<string, GzTimeItem> timeManager = new Dictionary<string, GzTimeItem>();

    public void addStartTime(int key)
    {
        addStartTime(key.ToString());
    }

    /// <summary>
    /// Starting an existing key reuses its item and only resets startTime. Its old endTime stays
    /// until setEndTime runs again.
    /// </summary>
    public void addStartTime(string key)
    {
        bool flag = timeManager.ContainsKey(key);

        GzTimeItem item;
        if (!flag)
        { 
            item = new GzTimeItem(key);
            timeManager.Add(key, item);
        }
        else
        {
            item = timeManager[key];
        }

        item.startTime = DateTime.Now.Ticks;
    }

    public void setEndTIme(int key)
    {
        setEndTime(key.ToString());
    }
    public void setEndTime(string key)
    {
        GzTimeItem item = null;
        bool flag = timeManager.ContainsKey(key);
        if (!flag)
        {
            Debug.LogError("设置" + key + "结束时间时 出错 key 不存在");
            return;
        }
        item = timeManager[key];
        item.endTime = DateTime.Now.Ticks;
    }

    public string getDiffTimeStr(string key)
    {
        GzTimeItem item = null;
        bool flag = timeManager.ContainsKey(key);
        if (!flag)
        {
            Debug.LogError("获取" + key + "时间差值时 出错 key 不存在");
            return "错误 的时间";
        }
        item = timeManager[key];
        return item.getDiffTimeStr();

    }

    public int getDiffSeconds(string key)
    {
        GzTimeItem item = null;
        bool flag = timeManager.ContainsKey(key);
        if (!flag)
        {
            Debug.LogError("获取" + key + "时间差值时 出错 key 不存在");
            // -1 marks a key that was never started. A started key whose end is before its start
            // gives 0 instead.
            return -1;
        }
        item = timeManager[key];
        return item.GetSeconds();
    }

    /// <summary>
    /// Only ends the timing of a started key. msg is not used here.
    /// </summary>
    public void LogDiffTimeStr(string msg,string key,bool setEndTimeFlag = true)
    {
        GzTimeItem item = null;
        bool flag = timeManager.ContainsKey(key);
        if (!flag)
        {
            return;
        }
        item = timeManager[key];
        if (setEndTimeFlag)
        {
            setEndTime(key);
        }
    }
    
    public string GetTimeStrByServer(long timeL)
    {
        DateTime dt = MillisecondsToDateTime(timeL);
        DateTime showDt = dt.ToLocalTime();

        return ChangeDateTime(showDt);
    }

    /// <summary>
    /// The epoch DateTime has Unspecified kind. ToLocalTime treats Unspecified as UTC, so callers
    /// get local time from it correctly.
    /// </summary>
    public DateTime MillisecondsToDateTime(long timeL)
    {
        DateTime startTime = new DateTime(1970, 1, 1);
        TimeSpan toNow = TimeSpan.FromMilliseconds(timeL * 1);
        return startTime + toNow;
    }

    public string GetTimeStrByServerForm(long timeL, string formatStr)
    {
        return MillisecondsToDateTime(timeL).ToLocalTime().ToString(formatStr);
    }

    public string ChangeDateTime(DateTime dateTime)
    {
        string result = string.Empty;
        // Gives year.month.day with no zero padding, so month 3 prints as "3", not "03".
        result = result + dateTime.Year + "." + dateTime.Month + "." + dateTime.Day;
        return result;
    }

    public string GetLeftTime(long timeL)
    {
        // Example: 2.5 days left gives leftDay 2 and the "left_day" text. Half a day left gives
        // leftDay 0, so the "left_hour" text with 12 is shown. A time already past shows 0 hours.
        TimeSpan leftTime = MillisecondsToDateTime(timeL) - DateTime.UtcNow;
        int leftDay = leftTime.TotalDays > 0 ? (int)leftTime.TotalDays : 0;
        int leftHour = leftTime.TotalHours > 0 ? (int)leftTime.TotalHours : 0;
        if (leftDay > 0)
        {
            return string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("left_day"), leftDay);
        }
        else
        {
            return string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("left_hour"), leftHour);
        }
    }

    //判断是否过期
    public bool haveOutOfDate(long timeL)
    {
        DateTime dT = MillisecondsToDateTime(timeL);
        DateTime now = DateTime.UtcNow;
        int result = DateTime.Compare(dT, now);

        // A timestamp exactly equal to now already counts as expired.
        return result <= 0;
    }



    public string getCurDayStrig()
    {
        DateTime currentTime = new DateTime(DateTime.Now.Ticks);
        return currentTime.ToShortDateString();
    }

    /// <summary>
    /// Upper bounds are inclusive: 10 seconds falls in "0 - 10秒", 11 in "10 - 30秒", 120 in the
    /// one-to-two-minute band, and anything over 240 in the last band.
    /// </summary>
    public string GetSecondsGrade(int seconds)
    {
        string gradeStr = string.Empty;
        if (seconds < 0)
        {
            gradeStr = "时间差小于零 异常";
        }
        else if (seconds >= 0 && seconds <= 10)
        {
            gradeStr = "0 - 10秒";
        }
        else if (seconds > 10 && seconds <= 30)
        {
            gradeStr = "10 - 30秒";
        }
        else if (seconds > 30 && seconds <= 60)
        {
            gradeStr = "30 - 60秒";
        }
        else if (seconds > 60 && seconds <= 60 * 2)
        {
            gradeStr = "一分钟 - 两分钟";
        }
        else if (seconds > 60 * 2 && seconds <= 60 * 3)
        {
            gradeStr = "两分钟 - 三分钟 ";
        }
        else if (seconds > 60 * 3 && seconds <= 60 * 4)
        {
            gradeStr = "三分钟 - 四分钟 ";
        }
        else
        {
            gradeStr = "大于四分钟";
        }
        return gradeStr;
    }
}
