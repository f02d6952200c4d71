/*
 * Keeps the player's mailbox as a JSON list of EmailItem in PlayerPrefs and reconciles it with
 * server data. GetNewEmailData drops local mails whose ids the server no longer lists, replaces
 * the text of mails refetched in another language, appends new mails, sorts newest first and
 * saves. GetLocalEmail prunes expired mails on every read and writes the result back, so
 * FindMaxId, GetNeedEmailId and GetEmailNoRead also rewrite storage. Times are Unix milliseconds
 * turned into DateTime values and compared with UTC now. Other PlayerPrefs-backed properties hold
 * request times and the new-mail flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class LocalEmailManager : Singleton<LocalEmailManager>
{
    public const string EMAIL_SAVE_DATA_KEY = "EMAIL_SAVE_DATA_KEY";
    public const string EMAIL_SAVE_TIME_KEY = "EMAIL_SAVE_TIME_KEY";
    public const string NEW_EMAIL_UPDATE_TIME = "NEW_EMAIL_UPDATE_TIME";
    public const string HAVE_NEW_EMAIL = "HAVE_NEW_EMAIL";
    public const int MINUTE_TIME = 15;
    public const string LAST_REQYEST_EMAIL_STATUS = "LAST_REQYEST_EMAIL_STATUS";

    public long RequestDeltaTime
    {
        get
        {
            // 15 minutes in milliseconds: 15 * 60 * 1000 = 900000. The cast to long comes first,
            // so the product is computed as a long.
            return (long) MINUTE_TIME * 60 * 1000;
        }
    }

    public string LastRequestStatusTime
    {
        get
        {
            return PlayerPrefs.GetString(LAST_REQYEST_EMAIL_STATUS);
        }
        set
        {
            PlayerPrefs.SetString(LAST_REQYEST_EMAIL_STATUS, value);
        }
    }

    public string NewEmailUpdateTime
    {
        get
        {
            return PlayerPrefs.GetString(NEW_EMAIL_UPDATE_TIME);
        }
        set
        {
            PlayerPrefs.SetString(NEW_EMAIL_UPDATE_TIME, value);
        }
    }

    public bool HaveNewEmail
    {
        get
        {
            // An unset key reads as an empty string and counts as false. Otherwise the stored text
            // is what value.ToString() wrote, "True" or "False", which bool.Parse reads back.
            if (PlayerPrefs.GetString(HAVE_NEW_EMAIL) == string.Empty)
            {
                return false;
            }
            return bool.Parse(PlayerPrefs.GetString(HAVE_NEW_EMAIL));
        }
        set
        {
            PlayerPrefs.SetString(HAVE_NEW_EMAIL, value.ToString());
        }
    }

    public string UpdateTime
    {
        get
        {
            string str = PlayerPrefs.GetString(EMAIL_SAVE_TIME_KEY);
            // An unset time reads as "0" rather than an empty string.
            return str == string.Empty ? "0" : str;
        }
        set
        {
            PlayerPrefs.SetString(EMAIL_SAVE_TIME_KEY, value);
        }
    }

    public List<EmailItem> GetLocalEmail()
    {
        List<EmailItem> emailList = new List<EmailItem>();
        string save_str = PlayerPrefs.GetString(EMAIL_SAVE_DATA_KEY);
        if (save_str != string.Empty)
        {
            emailList = JsonMapper.ToObject<List<EmailItem>>(save_str);
        }
        // Removes expired mails in place. The index-- after RemoveAt keeps the loop from skipping
        // the item that shifts into the removed slot.
        for (int index = 0; index < emailList.Count; index++)
        {
            if (isOutOfDate(emailList[index]))
            {
                emailList.RemoveAt(index);
                index--;
            }
        }
        // Writes the pruned list back, so each read also persists the removal of expired mails.
        SaveEmail(emailList);
        return emailList;
    }

    public bool isOutOfDate(EmailItem emailItem)
    {
        long destoryTime = emailItem.destroyTime;
        DateTime destoryDate = MillisecondsToDateTime(destoryTime);
        DateTime nowDate = DateTime.UtcNow;
        int result = DateTime.Compare(destoryDate, nowDate);
        // A mail whose destroy time equals now or is earlier counts as expired.
        return result <= 0;
    }

    public void SaveEmail(List<EmailItem> emails)
    {
        if (emails.Count > 0)
        {
            string save_data_str = JsonMapper.ToJson(emails);
            PlayerPrefs.SetString(EMAIL_SAVE_DATA_KEY, save_data_str);
        }
        else
        {
            PlayerPrefs.SetString(EMAIL_SAVE_DATA_KEY, string.Empty);
        }
    }

    public string GetLeftEmailTime(EmailItem email)
    {
        // destroyTime is turned into a DateTime counted from the Unix epoch, and UTC now is
        // subtracted from it.
        TimeSpan leftData = MillisecondsToDateTime(email.destroyTime) - DateTime.UtcNow;
        // Whole days and total hours are truncated and floored at 0. With 30 hours left, TotalDays
        // is 1.25, so leftDay is 1 and the "left_day" text is used. With 5 hours left, leftDay is
        // 0 and leftHour is 5. An expired mail gives 0 hours.
        int leftDay = (int) leftData.TotalDays > 0 ? (int) leftData.TotalDays : 0;
        int leftHour = (int) leftData.TotalHours > 0 ? (int) leftData.TotalHours : 0;
        if (leftDay > 0)
        {
            return string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("left_day"), leftDay);
        }
        else
        {
            return string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("left_hour"), leftHour);
        }
    }

    public int FindMaxId()
    {
        int
        maxIndex = 0;
        List<EmailItem> emails = GetLocalEmail();
        foreach (EmailItem item in emails)
        {
            // Returns 0 when the list is empty or no id is above 0.
            maxIndex = maxIndex > item.id ? maxIndex : item.id;
        }
        return maxIndex;
    }

    public string GetNeedEmailId()
    {
        string send_str = string.Empty;
        int curLanguage = (int) Singleton<LanguageManager>.Instance.getLanguageType();
        List<EmailItem> local_email = GetLocalEmail();
        for (int index = 0; index < local_email.Count; index++)
        {
            // Collects the ids of mails held in a language other than the current one that need a
            // refetch in the current one.
            if (local_email[index].language != curLanguage && isNeedRequestAgain(local_email[index], curLanguage))
            {
                send_str += local_email[index].id + ",";
            }
        }
        if (!send_str.Equals(string.Empty))
        {
            // Drops the trailing comma, so ids 3 and 7 build "3,7," and return "3,7". An empty
            // result stays empty.
            send_str = send_str.Remove(send_str.Length - 1, 1);
        }
        return send_str;
    }

    public bool isNeedRequestAgain(EmailItem email, int curLanguage)
    {
        // True when the mail's supported list names the current language. Also true when the mail
        // is not Chinese and its supported list is non-empty and contains a comma.
        return IsSupportLanguage(email, curLanguage)
            || (email.language != (int) LanguageTYpe.LANGUAGE_TYPE_CHINESE && !isSupportSingleLan(email));
    }

    public bool IsSupportLanguage(EmailItem email, int languageId)
    {
        string supportLanguae = email.supportLanguae;
        if (supportLanguae == string.Empty)
        {
            return false;
        }
        // supportLanguae is a comma-separated list of language ids, and each entry goes through
        // int.Parse.
        string[] languages = supportLanguae.Split(',');
        foreach (string lanStr in languages)
        {
            if (int.Parse(lanStr) == languageId)
            {
                return true;
            }
        }
        return false;
    }

    public bool isSupportSingleLan(EmailItem email)
    {
        string supportLanguae = email.supportLanguae;
        if (supportLanguae == string.Empty)
        {
            return true;
        }
        // An empty list, or one with no comma, counts as a single language.
        return !supportLanguae.Contains(",");
    }

    public DateTime MillisecondsToDateTime(long milliseconds)
    {
        // The epoch value has Unspecified kind. Results are compared with DateTime.UtcNow, so
        // stored milliseconds are treated as UTC.
        DateTime start = new DateTime(1970, 1, 1);
        TimeSpan timeSpan = TimeSpan.FromMilliseconds(milliseconds);
        return start + timeSpan;
    }

    public long DateTimeToMilliseconds(DateTime d)
    {
        DateTime start = new DateTime(1970, 1, 1);
        // Inverse of MillisecondsToDateTime. The cast truncates any fractional millisecond.
        return (long) (d - start).TotalMilliseconds ;
    }

    public string ChangeDateTime(DateTime dateTime)
    {
        string str = string.Empty;
        // Formats as Year.Month.Day with no zero padding.
        str += (dateTime.Year + "." + dateTime.Month + "." + dateTime.Day);
        return str;
    }

    public string GetReceiveTime(EmailItem email)
    {
        // ToLocalTime treats the Unspecified-kind value as UTC and converts it to the device's
        // local time for display.
        DateTime time = MillisecondsToDateTime(email.receiveTime).ToLocalTime();
        return ChangeDateTime(time);
    }

    public void GetNewEmailData(List<EmailData> needEmail, List<EmailData> newEmail, string mailIDs)
    {
        // An empty id list means the server lists no mails. The stored mails and the update time
        // are deleted, and the single empty entry that Split yields below matches no id.
        if (mailIDs == string.Empty)
        {
            PlayerPrefs.DeleteKey(EMAIL_SAVE_DATA_KEY);
            PlayerPrefs.DeleteKey(EMAIL_SAVE_TIME_KEY);
        }
        List<EmailItem> emailList = GetLocalEmail();
        string[] id_arr = mailIDs.Split(',');
        // Keeps only local mails whose id appears in mailIDs. The index-- compensates for RemoveAt
        // shifting the list.
        for (int index = 0; index < emailList.Count; index++)
        {
            bool isContains = false;
            foreach (string idStr in id_arr)
            {
                if (idStr == emailList[index].id.ToString())
                {
                    isContains = true;
                    break;
                }
            }
            if (!isContains)
            {
                emailList.RemoveAt(index);
                index--;
            }
        }
        // Mails already held locally get their title, content and language replaced with the
        // fetched text. Fetched ids not found locally are ignored.
        if (needEmail != null)
        {
            for (int index = 0; index < needEmail.Count; index++)
            {
                EmailData email = needEmail[index];
                EmailItem targetEmail = emailList.Find(delegate (EmailItem e)
                {
                    return e.id == email.mailID;
                });
                if (targetEmail != null && targetEmail.id == email.mailID)
                {
                    targetEmail.title = email.title;
                    targetEmail.content = email.content;
                    targetEmail.language = email.langID;
                }
            }
        }
        if (newEmail != null)
        {
            for (int index = 0; index < newEmail.Count; index++)
            {
                // Builds a local record from server data. Status 2 marks the mail as both received
                // and read, and a non-empty rewardStr marks it as carrying a reward. receiveTime
                // is the local save time in UTC milliseconds, not a server value.
                EmailItem emailItem = new EmailItem();
                EmailData email = newEmail[index];
                emailItem.id = email.mailID;
                emailItem.title = email.title;
                emailItem.content = email.content;
                emailItem.reward = email.rewardStr;
                emailItem.hasReward = email.rewardStr != string.Empty;
                emailItem.hasReceive = email.status == 2 ? true : false;
                emailItem.hasRead = email.status == 2 ? true : false;
                emailItem.receiveTime = DateTimeToMilliseconds(DateTime.UtcNow);
                emailItem.destroyTime = email.destoryTime;
                emailItem.lastGetRewardVersion = email.version;
                emailItem.language = email.langID;
                emailItem.supportLanguae = email.langIDs;
                emailList.Add(emailItem);
                GzTK.TKEventOfValue("TKE_RECEIVE_EMAIL", email.mailID.ToString());
            }
        }
        // Sorts by newest receiveTime first, and on a tie the higher id comes first. Using only
        // the sign of timeDif avoids narrowing a long difference to int.
        emailList.Sort(delegate (EmailItem x, EmailItem y)
        {
            long xReceiveTime = x.receiveTime;
            long yReceiveTime = y.receiveTime;
            long timeDif = yReceiveTime - xReceiveTime;
            return timeDif == 0 ? y.id - x.id : (timeDif > 0 ? 1 : -1);
        });
        SaveEmail(emailList);
    }

    public void DeleteExtraEmail(List<EmailItem> emails)
    {
        // At most 30 mails are kept. The list is changed in place and is not saved here.
        if (emails.Count <= 30)
        {
            return;
        }
        // Sorts ascending by GetSortIndex, then by newer receiveTime within a group, and the tail
        // beyond 30 is removed. Mails with rewards are therefore kept ahead of those without.
        emails.Sort(delegate(EmailItem x, EmailItem y)
        {
            int xIndex = GetSortIndex(x);
            int yIndex = GetSortIndex(y);
            int ret = xIndex - yIndex;
            return ret == 0 ? y.receiveTime.CompareTo(x.receiveTime) : ret;
        });
        emails.RemoveRange(30, emails.Count - 30);
    }

    public int GetSortIndex(EmailItem email)
    {
        int index = 0;
        // A lower index is kept first by DeleteExtraEmail: 1 is unread with reward, 2 is read with
        // reward, 3 is unread without reward, 4 is read without reward. The four branches cover
        // every combination, so 0 is not returned.
        if (email.hasRead && !email.hasReward)
        {
            index = 4;
        }
        else if (!email.hasRead && !email.hasReward)
        {
            index = 3;
        }
        else if (email.hasRead && email.hasReward)
        {
            index = 2;
        }
        else if (!email.hasRead && email.hasReward)
        {
            index = 1;
        }
        return index;
    }

    public int GetEmailNoRead()
    {
        int noRead = 0;
        List<EmailItem> emails = GetLocalEmail();
        foreach (EmailItem item in emails)
        {
            if (!item.hasRead)
            {
                noRead++;
            }
        }
        return noRead;
    }

    /// <summary>
    /// Cached channel id, where -1 means not yet resolved. A failed lookup also returns -1 without
    /// caching, so the CSV is read again on the next call.
    /// </summary>
    private int curChannelId = -1;
    public int GetCurChanneliD()
    {
        if (curChannelId != -1)
        {
            return curChannelId;
        }

        string curMainChannel = Singleton<GzChannel>.Instance.getMainChannel().ToString().ToLower();
        string curSubChannel = Singleton<GzChannel>.Instance.getSubChannel().ToString().ToLower();
        // On the Unity channel, the main channel is taken as TapTap for the lookup.
        if (Singleton<GzChannel>.Instance.isUnity())
        {
            curMainChannel = ChannelType.TapTap.ToString().ToLower();
        }
        TextAsset ta = Resources.Load("CSV/email_channelid_config") as TextAsset;
        string str = ta.text;
        string[] lines = str.Split('\n');
        // Row 0 is a header. The last split element is also skipped, which is empty when the file
        // ends with a newline. Rows are tab-separated as id, main channel, sub channel.
        for (int index = 1; index < lines.Length - 1; index++)
        {
            if (lines[index] == string.Empty)
            {
                continue;
            }
            string[] values = lines[index].Split('\t');
            int channelId = int.Parse(values[0]);
            string main = values[1];
            string sub = values[2].Trim();
            if (curMainChannel == main.ToLower())
            {
                // A matching main channel other than "cn" resolves directly. For "cn" rows, the
                // sub channel must also match.
                if (curMainChannel != "cn")
                {
                    this.curChannelId = channelId;
                    return channelId;
                }
                if (curSubChannel == sub.ToLower())
                {
                    this.curChannelId = channelId;
                    return channelId;
                }
            }
        }

        return -1;
    }
}
