/*
 * Writes GzCdnData as JSON files into the directory given by getDirpath, driven by public flags
 * polled in Update. writeFile serialises the cdnData field under the chosen channel type.
 * writeAllFile reads a CSV table resource and writes one file per row. printAllCDNMessage logs the
 * channel CDN report and starts a download check of every loaded table path.
 */
using System;
using System.IO;
using LitJson;
using UnityEngine;

public class GzCdnWriteFileTools : MonoBehaviour
{
    public CDN_ChannelType cdnChannelType = CDN_ChannelType.TAPTAP;
    public string cdnSubType = "no";
    public GzCdnData cdnData = new GzCdnData();
    string cdnMainChannelType;
    public bool writeFile;
    public bool writeAllFile;
    public bool toItem;
    public bool printAllCDNMessage;

    void Start()
    {
    }
    void Update()
    {
        // Each flag is cleared before its action runs, so setting a flag triggers that action once
        // rather than every frame.
        if (writeFile)
        {
            writeFile = false;
            writeFileLogic();
        }
        if (writeAllFile)
        {
            writeAllFile = false;
            writeCDNOfTable();
        }
        if (printAllCDNMessage) {
            printAllCDNMessage = false;
            Debug.LogError(GzCdnManager.Instance.getAllCdnMessage());
            GzChannelCdnSupportManager.Instance.checkWWWCdnMessage();

        }
    }

    public void writeFileLogic()
    {
        cdnMainChannelType = cdnChannelType.ToString();
        Debug.LogError(getWriteFilePath());
        Debug.LogError(getWriteContent());
        File.WriteAllText(getWriteFilePath(), getWriteContent());
    }

    /// <summary>
    /// Takes the main and sub type from the given data, so getFileName names the file after that
    /// row. The directory is created if it is missing.
    /// </summary>
    public void writeFileLogic(GzCdnData data)
    {
        cdnMainChannelType = data.mainCdnType;
        cdnSubType = data.subCdnType;
        Debug.LogError(getWriteFilePath());
        Debug.LogError(getWriteContent(data));
        FileInfo fi = new FileInfo(getWriteFilePath());
        if (!fi.Directory.Exists)
        {
            fi.Directory.Create();
        }
        File.WriteAllText(getWriteFilePath(), getWriteContent(data));
    }

    public string getWriteContent()
    {
        return getWriteContent(cdnData);
    }

    public string getWriteContent(GzCdnData data)
    {
        return JsonMapper.ToJson(data);
    }

    public string getFileName()
    {
        string fileName = "arrow_";
        string cdnTypeStr = cdnMainChannelType.ToLower();
        fileName += cdnTypeStr;
        // Only cn adds the sub-channel. For example, main CN with sub Xiaomi gives
        // arrow_cn_xiaomi_every_day.txt, while TAPTAP gives arrow_taptap_every_day.txt.
        if (cdnTypeStr == "cn")
        {
            fileName += "_" + cdnSubType.ToLower();
        }

        fileName += "_every_day.txt";
        return fileName;
    }


    public string getDirpath()
    {
        return ("c:/arrow/cdn/");
    }

    public string getWriteFilePath()
    {
        return getDirpath() + getFileName();
    }

    public void writeCDNOfTable()
    {
        GzCdnData item = new GzCdnData();
        TextAsset binAsset = (TextAsset)Resources.Load("CSV/clienyt_channel_cdn_config_data");
        string txt = binAsset.text;
        string[] rowArr = txt.Split('\n');
        Debug.LogError("准备写CDN 共有" + (rowArr.Length - 1) + "条数据");

        // Starts at 1 to skip the header row and stops before the last element, which a trailing
        // newline leaves empty. Columns are tab-separated, and column 0 is not read.
        for (int i = 1; i < rowArr.Length - 1; i++)
        {
            if (rowArr[i] == string.Empty)
            {
                continue;
            }
            string[] arr = rowArr[i].Split('\t');
            item = new GzCdnData();
            item.mainCdnType = arr[1];
            item.subCdnType = arr[2];
            item.cdn_version = arr[3];
            item.protocol_63_read_type = int.Parse(arr[4]);
            item.protocol_63_version = int.Parse(arr[5]);
            // Flag columns are true only for the value 1. Any non-numeric cell makes int.Parse
            // throw, which stops the rest of the write.
            item.protocol_63_over_send_40 = (int.Parse(arr[6]) == 1 ? true : false);
            item.taidao_all_change_audio = (int.Parse(arr[7]) == 1 ? true : false);
            item.is_jinli_support_ad = (int.Parse(arr[8]) == 1 ? true : false);
            item.inCreaseToutiaoRatio = int.Parse(arr[9]);
            item.show_egg_rate_des = (int.Parse(arr[10]) == 1 ? true : false);
            item.show_tuia_dobber = int.Parse(arr[11]);

            writeFileLogic(item);
        }
    }
}
