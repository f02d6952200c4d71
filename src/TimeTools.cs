/*
 * Converts between DateTime ticks and millisecond timestamps measured from a fixed epoch parsed
 * from a string, and formats them. C_C_TIME gives that epoch in ticks and C_JAVA_TIME gives it in
 * milliseconds; the server-side helpers turn millisecond values back into DateTime by adding the
 * epoch and multiplying by 10000 ticks per millisecond. TimeToolsItem uses getTimeOfServerTime as
 * a stopwatch that records start and end times and reports their difference in milliseconds.
 */
using System;
using UnityEngine;


/// <summary>
/// 用于时间查询操作
/// </summary>
public class TimeTools
{

    public const int DEFAULT_SEC = 1000;//1000毫秒一秒
    public const int DEFAULT_MINUTE = 1000*60;//毫秒一分钟

    /// <summary>
    /// Starts at -1 and becomes 0 on the first getTimeDiff call; nothing else assigns it, so the
    /// offset it adds to the epoch is always 0.
    /// </summary>
    private static long timeDiff = -1L;


    /// <summary>
    /// 这个是Java使用的当前时间
    /// 1970-01-01 08:00:00
    /// </summary>
    /// <returns></returns>

    public static long C_JAVA_TIME()
    {
        // A tick is 100 ns, so dividing by 10000 turns ticks into milliseconds; the division drops
        // any sub-millisecond part.
        return DateTime.Parse("1970-01-01 08:00:00").Ticks / 10000L + getTimeDiff();
    }

    /// <summary>
    /// Dot.Net使用的
    /// 1970-01-01 08:00:00
    /// </summary>
    /// <returns></returns>
    public static long C_C_TIME()
    {
        return DateTime.Parse("1970-01-01 08:00:00").Ticks + getTimeDiff();
    }


    /// <summary>
    /// 获取服务器当前时间
    /// </summary>
    /// <returns></returns>
    public static long getTimeOfServerTime()
    {
        // Subtracts the epoch from the local clock and divides by 10000, so the result is
        // milliseconds since the epoch as read by this device.
        long _tick = System.DateTime.Now.Ticks - C_C_TIME();

        return _tick / 10000;
    }

    //获取客户端时间
    public static long getTimeOfClientTime(long javaservertime)
    {
        // Inverse of getTimeOfServerTime: milliseconds times 10000, plus the epoch in ticks, gives
        // DateTime ticks.
        return javaservertime * 10000 + C_C_TIME();
    }

    public static long getTimeOfClientTime()
    {
        return System.DateTime.Now.Ticks;
    }

    public static string getTimeStrOfClientTime()
    {
        return (new System.DateTime(getTimeOfClientTime())).ToString("dd HH:mm:ss");
    }

    public static string getTimeStrOfServerTime()
    {
        return getTimeStrOfServerTime(getTimeOfServerTime());
    }

    /// <summary>
    /// 返回服务器时间
    /// </summary>
    /// <param name="javaservertime"></param>
    /// <returns></returns>
    public static string getTimeStrOfServerTime(long javaservertime)
    {
        // Adding C_JAVA_TIME, the epoch in milliseconds, before multiplying by 10000 gives the
        // same ticks as getTimeOfClientTime(javaservertime), apart from the epoch's dropped
        // sub-millisecond part.
        return (new System.DateTime((javaservertime + C_JAVA_TIME()) * 10000)).ToString("yyyy-MM-dd HH:mm:ss");
    }

    public static string getTimeStrOfSeverTime_y_m_d(long javaservertime)
    {
        return (new System.DateTime((javaservertime + C_JAVA_TIME()) * 10000)).ToString("yyyy-MM-dd");
    }


    /// <summary>
    /// Takes DateTime ticks, not milliseconds, and returns two-digit hour, minute and second
    /// strings.
    /// </summary>
    public static string[] getTimeStrOfClientTime_HH_mm_ss(long clienttime)
    {
        string[] list = new string[3];
        System.DateTime _dt = new System.DateTime(clienttime);
        list[0] = _dt.ToString("HH");
        list[1] = _dt.ToString("mm");
        list[2] = _dt.ToString("ss");

        return list;
    }

    public static string[] getTimeStrOfServerTime_HH_mm_ss(long javaservertime)
    {
        string[] list = new string[3];
        System.DateTime _dt = new System.DateTime((javaservertime + C_JAVA_TIME()) * 10000);
        list[0] = _dt.ToString("HH");
        list[1] = _dt.ToString("mm");
        list[2] = _dt.ToString("ss");

        return list;
    }

    public static string getShortTimeStrOfServerTime(long javaservertime)
    {
        return (new System.DateTime((javaservertime + C_JAVA_TIME()) * 10000)).ToString("dd HH:mm:ss");
    }

    public static string getShortTimeStrOfClientTime(long clienttime)
    {
        return (new System.DateTime(clienttime)).ToString("dd HH:mm:ss");
    }


    /// <summary>
    /// Gives the same result as getTimeStrOfServerTime(long) for the same argument.
    /// </summary>
    public static string getTimeStrOfClientTime(long javaservertime)
    {
        return (new System.DateTime((javaservertime + C_JAVA_TIME()) * 10000)).ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// 获取延迟的时间，单位为秒
    /// </summary>
    /// <returns></returns>
    public static float getTimeDelayFormNow(long javaservertime)
    {
        long _thisFrameTime = getTimeOfServerTime();
        // Positive when the stamp lies in the past: a stamp 1500 ms old gives 1.5 seconds.
        var _value = ((float)(_thisFrameTime - javaservertime)) * 0.001f;

        return _value;
      
    }


    /// <summary>
    /// 获得当前时间集合:[0]:时;[1]：分;[2]：秒
    /// </summary>
    /// <param name="total">传进毫秒</param>
    /// <returns></returns>
    public static int[] getCountTimeOf(long total)
    {        
		// Splits a millisecond span: 3725000 ms is 3725 s, giving 1 hour, (3725 - 3600) / 60 = 2
		// minutes and 3725 % 60 = 5 seconds; hours do not wrap at 24, and leftover milliseconds
		// are dropped.
		int value=(int)(total/1000);
		int hours = (int)(value / 3600);
		int minutes = (int)((value - hours * 3600) / 60);
        int seconds = (value % 60);
        return new int[]{ hours, minutes, seconds };
    }

    public static long getClientTimeForm1970()
    {
        // Gives the same value as getTimeOfServerTime: local ticks minus the epoch, in
        // milliseconds.
        return (getTimeOfClientTime() - C_C_TIME()) / 10000L;
    }

    /// <summary>
    /// 返回服务器时间
    /// </summary>
    /// <param name="javaservertime"></param>
    /// <returns></returns>
    public static long getFormatTimeOfServer(long javaservertime)
    {
        // Returns ticks rather than a formatted string, ready to pass to new DateTime.
        return  new System.DateTime((javaservertime + C_JAVA_TIME()) * 10000).Ticks;
    }

    private static long getTimeDiff()
    {
        if (timeDiff == -1L)
        {
            timeDiff = 0L;
        }
        return timeDiff;
    }
}




/// <summary>
/// 时间处理小模块
/// </summary>
public class TimeToolsItem
{
    /// <summary>
    /// 开始时间
    /// </summary>
    private long start;

    /// <summary>
    /// 结束时间
    /// </summary>
    private long end;
    
    /// <summary>
    /// 显示名字
    /// </summary>
    private string name = string.Empty;


    /// <summary>
    /// Both constructors record the start time at creation, so getDiffTime measures from
    /// construction until setEnd.
    /// </summary>
    public TimeToolsItem()
    {
        setStart();
    }

    public TimeToolsItem(string _name)
    {
        name = _name;
        setStart();
    }

    public void setStart(long time)
    {
        this.start = time;
    }

    public virtual void setStart()
    {
        start = TimeTools.getTimeOfServerTime();
    }

    public void setEnd()
    {
        this.end = TimeTools.getTimeOfServerTime();
    }

    /// <summary>
    /// 获取时间差
    /// </summary>
    /// <returns></returns>
    public long getDiffTime()
    {
        // Uses end as it was last set; before any setEnd it is 0, so the result is minus the start
        // time.
        return this.end - this.start;
    }

    public long getDiffTimeOfEndLogic() {
        // Records the end first, so the returned span runs up to this call.
        setEnd();
        return end - start;
    }
    /// <summary>
    /// 输出相关信息
    /// </summary>
    public void print(string str) {
        // Written with Debug.LogError, so it appears as an error entry in the Unity log.
        Debug.LogError(name + "间隔时间" + getDiffTime() + ":" + str);
    }

    public void print() {
        print(string.Empty);
    }
    /// <summary>
    /// 输出相关信息
    /// </summary>
    public string getMessage()
    {
        return getMessage(string.Empty);
    }

    public string getMessage(string str)
    {
        return name + "间隔时间" + getDiffTime() + ":" + str;
    }


    /// <summary>
    /// 时间重置
    /// </summary>
    public virtual void reStart()
    {
        setStart();
    }

    /// <summary>
    /// 把结束时间当作开始时间   (1)计算某个方法用多少时间
    /// 1)ti  start 2)method 3) ti  end 4) tiendToStart 5) method 6) ti end 
    /// </summary>
    public void endToStart()
    {
        // Makes the next span start where the last one ended, so steps can be timed back to back:
        // start at 0 ms, end at 40, endToStart, then end at 70 gives spans of 40 and 30.
        start=end;
    }

    public long getStartTime()
    {
        return start;
    }

    public long getEndTime()
    {
        return end;
    }
}
