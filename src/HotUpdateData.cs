/*
 * Keeps hot-update download progress in one lazily created shared instance, and turns that
 * progress into percentages, size strings and a speed figure. Progress is counted as bytes from
 * finished files plus the byte count of the file in flight. addFileSize adds a finished file's
 * size and clears the in-flight count, which setOneFileSize sets. updateOfDownloadSecSizeLogic
 * must run each frame to keep the speed current for getShowMessage.
 */
using UnityEngine;
public class HotUpdateData
{
    public const int FILE_SIZE_TYPE_AUTO = 0;
    public const int FILE_SIZE_TYPE_B = 1;
    public const int FILE_SIZE_TYPE_KB = 2;
    public const int FILE_SIZE_TYPE_MB = 3;
    private static HotUpdateData instance;
    public int spaceTime = 1;
    /// <summary>
    /// This initializer reads Time.deltaTime once, when Instance first builds the object.
    /// </summary>
    public float startTime = Time.deltaTime;
    public float secSizeTime1;
    public float secSizeTimeAll;
    /// <summary>
    /// Byte total at the start of the current speed window; the bytes downloaded since then,
    /// divided by the window's length, give the speed.
    /// </summary>
    public long frontTimeFileAllSize;
    private long curShowSecSize;
    public int needDownloadFile;
    public long needDownloadFileSize;
    public long needDownliadFileNum;
    public int curDownloadFileIndex;
    public long curDownloadFileSize;
    public int curDownloadFinleNum;
    /// <summary>
    /// Bytes of the file still downloading. It is added to curDownloadFileSize in
    /// getAllDownloadFileSize and reset to zero by addFileSize.
    /// </summary>
    public long curDownloadTheFileSize;
    public static HotUpdateData Instance()
    {
        if (HotUpdateData.instance == null)
        {
            HotUpdateData.instance = new HotUpdateData();
        }
        return HotUpdateData.instance;
    }
    public float getCurTime()
    {
        return Time.deltaTime;
    }
    /// <summary>
    /// Counts a file and caps the index at needDownloadFile.
    /// </summary>
    public void addFile()
    {
        this.curDownloadFileIndex++;
        if (this.curDownloadFileIndex >= this.needDownloadFile)
        {
            this.curDownloadFileIndex = this.needDownloadFile;
        }
    }
    /// <summary>
    /// Caps the finished total at needDownloadFileSize and adds one to the finished-file count
    /// shown by getWWWShowMessage.
    /// </summary>
    public void addFileSize(long value)
    {
        this.curDownloadTheFileSize = 0L;
        this.curDownloadFileSize += value;
        if (this.curDownloadFileSize > this.needDownloadFileSize)
        {
            this.curDownloadFileSize = this.needDownloadFileSize;
        }
        this.curDownloadFinleNum++;
    }
    public void setOneFileSize(long value)
    {
        this.curDownloadTheFileSize = value;
    }
    public long getAllDownloadFileSize()
    {
        return this.curDownloadFileSize + this.curDownloadTheFileSize;
    }
    /// <summary>
    /// For example, 3 MB finished plus 0.5 MB in flight out of 10 MB gives 0.35, which returns 35.
    /// The ratio is clamped to 0..1 before scaling.
    /// </summary>
    public int getPercentOfFileSize()
    {
        int result = (int)(Mathf.Clamp((float)this.getAllDownloadFileSize() / ((float)this.needDownloadFileSize * 1f), 0f, 1f) * 100f);
        return result;
    }
    /// <summary>
    /// Resets the progress counters and the speed window, but keeps the target totals the caller
    /// set.
    /// </summary>
    public void clear()
    {
        this.curDownloadFileIndex = 0;
        this.curDownloadFileSize = 0L;
        this.curDownloadTheFileSize = 0L;
        this.secSizeTime1 = 0f;
        this.secSizeTimeAll = 0f;
        this.curShowSecSize = 0L;
    }
    /// <summary>
    /// Shows both sizes in the unit chosen from the total size, followed by the speed.
    /// </summary>
    public string getShowMessage()
    {
        int fileSizeType = HotUpdateData.getFileSizeType(this.needDownloadFileSize);
        string result = string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("hot_updatting") + "({0}/{1})   {2}", HotUpdateData.getFileSizeOfStr(this.getAllDownloadFileSize(), fileSizeType), HotUpdateData.getFileSizeOfStr(this.needDownloadFileSize, fileSizeType), this.getSecSize() + "/s");
        return result;
    }
    public string getWWWShowMessage()
    {
        string result = string.Format(Singleton<LanguageManager>.Instance.getLanguageByTID("hot_updatting") + "({0}/{1})", this.curDownloadFinleNum, this.needDownliadFileNum);
        return result;
    }
    /// <summary>
    /// Uses integer division to kilobytes first. 1,572,864 bytes is 1536 KB, which is 1.5, so it
    /// returns 3. Exactly 1,048,576 bytes gives 1.0, which is not greater than 1, so it returns 2.
    /// It never returns 0 or 1.
    /// </summary>
    public static int getFileSizeType(long fileSize)
    {
        double num = (double)(fileSize / 1024L);
        if (num / 1024.0 > 1.0)
        {
            return 3;
        }
        return 2;
    }
    /// <summary>
    /// A showType of 0, or any value outside 1..3, picks the unit from thresholds; 1..3 forces that
    /// unit. For example, 2,621,440 bytes picks MB and gives "2.50 MB". Unit 1 prints fileSize
    /// itself with no decimals.
    /// </summary>
    public static string getFileSizeOfStr(long fileSize, int showType = 0)
    {
        string result = string.Empty;
        double kb = fileSize / 1024.0;
        double mb = fileSize / 1024.0 / 1024.0;
        int unit;
        switch (showType)
        {
        case 0:
            if (mb > 1.0)
            {
                unit = 3;
            }
            else
            {
                if (kb > 1.0)
                {
                    unit = 2;
                }
                else
                {
                    unit = 1;
                }
            }
            break;
        case 1:
        case 2:
        case 3:
            unit = showType;
            break;
        default:
            if (mb > 1.0)
            {
                unit = 3;
            }
            else
            {
                if (kb > 1.0)
                {
                    unit = 2;
                }
                else
                {
                    unit = 1;
                }
            }
            break;
        }
        if (unit == 3)
        {
            result = string.Format("{0:0.00} MB", mb);
        }
        else
        {
            if (unit == 2)
            {
                result = string.Format("{0:0.00} KB", kb);
            }
            else
            {
                result = string.Format("{0:0} K", fileSize);
            }
        }
        return result;
    }
    public float getFileSizePercent()
    {
        float result = Mathf.Clamp((float)this.getAllDownloadFileSize() / ((float)this.needDownloadFileSize * 1f), 0f, 1f);
        return result;
    }
    public int getFileSizePercentOfInt()
    {
        float f = Mathf.Clamp((float)this.getAllDownloadFileSize() / ((float)this.needDownloadFileSize * 1f), 0f, 1f);
        return (int)(f * 100f);
    }
    /// <summary>
    /// During the first second of total time, the speed is recomputed every frame over a window
    /// that keeps growing. After that, it updates only when the window passes spaceTime seconds,
    /// and then the window and baseline restart. For example, 2,097,152 bytes over 1.02 s gives
    /// about 2,056,031 B/s, shown as "1.96 MB".
    /// </summary>
    public void updateOfDownloadSecSizeLogic()
    {
        this.secSizeTime1 += Time.deltaTime;
        this.secSizeTimeAll += Time.deltaTime;
        if (this.secSizeTimeAll < 1f)
        {
            this.curShowSecSize = (long)((float)(this.getAllDownloadFileSize() - this.frontTimeFileAllSize) / this.secSizeTime1);
            return;
        }
        if (this.secSizeTime1 > (float)this.spaceTime)
        {
            this.curShowSecSize = (long)((float)(this.getAllDownloadFileSize() - this.frontTimeFileAllSize) / this.secSizeTime1);
            this.secSizeTime1 = 0f;
            this.frontTimeFileAllSize = this.getAllDownloadFileSize();
            return;
        }
    }
    public string getSecSize()
    {
        return HotUpdateData.getFileSizeOfStr(this.curShowSecSize, 0);
    }
}
