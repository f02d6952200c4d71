/*
 * Schedules or cancels one local push notice from a cloud config value. onStart defers the work by
 * five seconds. The handler then reads the config string and rejects empty or non-JSON text. It
 * either cancels the notice by its fixed ID or schedules it with localized title and text to fire
 * at the config's start time.
 */
using UnityEngine;
using System;

public class PushManager : Singleton<PushManager>
{
    private const int NEW_ONEUNLIMITED_PUSH_ID = 1493886789;
    private const string SECTION_NEW_ONEUNLIMITED_PUSH_SWITCH = "section_newOneUnlimitedPushSwitch";
    
    public void onStart()
    {
        // Invoke looks the method up by name, so renaming initNewOneUnlimitedPush breaks this call
        // without a compile error.
        Invoke("initNewOneUnlimitedPush", 5);
    }

    private void initNewOneUnlimitedPush()
    {
        string value = DeviceHelper.getCloudData(2, SECTION_NEW_ONEUNLIMITED_PUSH_SWITCH);
        Debugger.Log("dev_a : 新大乱斗云端下发推送数据为：" + value);
        if (value == string.Empty)
        {
            Debugger.Log("dev_a : 新大乱斗云端数据为空！");
            return;
        }
        if (!JsonCheck.IsJson(value))
        {
            Debugger.Log("dev_a : 新大乱斗云端数据格式错误！");
            return;
        }
        NewOneUnLimitedPushConfig newOULPushData = LitJson.JsonMapper.ToObject<NewOneUnLimitedPushConfig>(value);

        if (newOULPushData != null)
        {
            // An open value of 0 cancels any notice already scheduled under this ID; any other
            // value schedules one.
            if (newOULPushData.new_one_unlimited_push_open == 0)
            {
                DeviceHelper.cancelNoticeBoard(NEW_ONEUNLIMITED_PUSH_ID);
            }
            else
            {
                DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                DateTime dateTimeNow = DateTime.Parse(DateTime.Now.ToString());
                TimeSpan dateNow = dateTimeNow.Subtract(dateTimeStart);
                string timeStamp = dateNow.Ticks.ToString();
                // Ticks count 100-nanosecond units, so dropping the last seven digits leaves whole
                // seconds since the epoch; for example, ticks 123456789012345678 become
                // 12345678901.
                timeStamp = timeStamp.Substring(0, timeStamp.Length - 7);
                Debugger.Log("dev_a : timeStamp is " + timeStamp
                            + " new_one_unlimited_push_starttime is " + newOULPushData.new_one_unlimited_push_starttime);

                long curTime = long.Parse(timeStamp);
                long pushTime = long.Parse(newOULPushData.new_one_unlimited_push_starttime.ToString());

                // Converts the difference in seconds to milliseconds: a start time 90 s ahead
                // gives 90000, and a start time now or in the past returns below without
                // scheduling.
                long deltaTime = (pushTime - curTime) * 1000;

                if (deltaTime <= 0)
                {
                    return;
                }

                Debugger.Log("dev_a : delta time is " + deltaTime);
                string title = Singleton<LanguageManager>.Instance.getLanguageByTID("tips_openonline");
                string text = Singleton<LanguageManager>.Instance.getLanguageByTID("tips_notification");

                DeviceHelper.setNoticeBoard(NEW_ONEUNLIMITED_PUSH_ID, title, text, deltaTime);
            }
        }
    }
}
