/*
 * Tracks timing for one protocol type. setStartProtocol creates an item stamped with the send time
 * and puts it in allProtocol and allSend. setGetProtocol finds the first item with the same index,
 * stamps the receive time and moves it from allSend to allGet. A receipt that matches no send is
 * filed in allNotHas. getMessage runs check to recompute the round-trip statistics over allGet,
 * then formats counts and seconds, tagging pending, unmatched or slow entries red.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProtocolDataSystem
{
    /// <summary>
    /// Sentinel meaning "no minimum yet": check starts minTime here, and getTimeStr and
    /// getTimeOfSec treat it as no value.
    /// </summary>
    public const int STATIC_MIN_TIME =-1;

    public int protocolKey;

    public bool testSend = false;
    public bool testEnd = false;
    public bool testPrint = false;
    /// <summary>
    /// Statistics in ticks; they are current only right after check, which getMessage calls first.
    /// </summary>
    public long maxTime = 0;
    public long minTime = 0;
    public long allTime = 0;
    public float aveTime = 0;
    public bool printAll= false;
    /// <summary>
    /// 协议数据
    /// </summary>
    public ProtocolDataItem pdi = new ProtocolDataItem();

    /// <summary>
    /// 正常协议
    /// </summary>
    public List<ProtocolDataItem> allProtocol = new List<ProtocolDataItem>();
    /// <summary>
    /// 有发无收的
    /// </summary>
    public List<ProtocolDataItem> allSend = new List<ProtocolDataItem>();
    /// <summary>
    /// 发过去返回
    /// </summary>
    public List<ProtocolDataItem> allGet = new List<ProtocolDataItem>();
    /// <summary>
    /// 收到没找到发送过去的
    /// </summary>
    public List<ProtocolDataItem> allNotHas = new List<ProtocolDataItem>();

    /// <summary>
    /// Leaves protocolKey at 0; getProtocolDataSystem uses the keyed constructor.
    /// </summary>
    public ProtocolDataSystem()
    {
    }
    public ProtocolDataSystem(int protocolID)
    {
        this.protocolKey = protocolID;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The three test flags clear themselves and fire once each; printAll is never cleared, so
        // it logs on every call.
        if (testSend)
        {
            testSend = false;
            testSendLogic();
        }
        if (testEnd)
        {
            testEnd = false;
            testEndLogic();
        }
        if (testPrint)
        {
            testPrint = false;
            testPrintLogic();
        }
        if (printAll)
        {
            printAllLogic();
        }
    }

    private void testSendLogic()
    {
        // Stamps the pdi field, a scratch item used only by these test methods.
        pdi.setSendTime();
    }

    private void testEndLogic()
    {
        pdi.setGetTime();
    }

    private void testPrintLogic()
    {
        Debug.Log(pdi.getMessage());
    }

    public void setStartProtocol(string protocolIndex)
    {
        // Passes this system's own key, so items created through this overload carry protocolKey
        // as protocol_id.
        setStartProtocol(this.protocolKey, protocolIndex);
    }


    /// <param name="protocolKey">协议类型</param>
    public void setStartProtocol(int protocolKey, string protocolIndex)
    {
        // This local shadows the pdi field, so the scratch test item is untouched by real traffic.
        ProtocolDataItem pdi = new ProtocolDataItem();

        pdi.protocol_id = protocolKey;
        pdi.index = protocolIndex;
        pdi.setSendTime();

        this.allProtocol.Add(pdi);
        // The same object sits in both lists; a later receipt moves it from allSend to allGet but
        // leaves it in allProtocol, so allProtocol.Count counts every send.
        allSend.Add(pdi);
    }

    public bool hasGetProtocol(string protocolIndex)
    {
        // Searches allProtocol, not allSend, so an index that already got its reply still matches;
        // putGetProtocolOfGuid uses this to find which system owns a guid.
        for (int i = 0; i < allProtocol.Count; i++)
        {
            if (allProtocol[i].index == protocolIndex)
            {
                return true;
            }
        }
        return false;
    }

    public void setGetProtocol(string protocolIndex)
    {
        ProtocolDataItem pdi = null;
        // Only the first item with a matching index is used; any later item with the same index
        // stays in allSend.
        for (int i = 0; i < this.allProtocol.Count; i++)
        {
            if (allProtocol[i].index == protocolIndex)
            {
                pdi = allProtocol[i];
                // A second receipt for the same index overwrites getTime and adds the item to
                // allGet again, while Remove on allSend finds nothing and returns false.
                pdi.setGetTime();
                this.allGet.Add(pdi);
                this.allSend.Remove(pdi);

                if (protocolKey == 40 || protocolKey == 63)
                {
                    string pkey = string.Empty;

                    if (protocolKey == 40) 
                    {
                       pkey = "TK_TIME_CONSUME_PROTOCOL40";
                    }
                    else
                    {
                        pkey = "TK_TIME_CONSUME_PROTOCOL63";
                    }

                    // Reports the round trip in whole seconds rounded up, e.g. 15,000,000 ticks
                    // gives 2.
                    int dTime = ProtocolDataManage.Instance.GetTimeBig(pdi.getDiffTimeValue());
                    GzTK.TKEventOfValue(pkey, string.Format("{0}协议 耗时{1}秒",protocolKey,dTime));

                }
                return;
            }
        }

        // No send matched: this item has only getTime, with sendTime 0, and goes to allNotHas,
        // which check does not include.
        pdi = new ProtocolDataItem();
        pdi.protocol_id = protocolKey;
        pdi.index = protocolIndex;
        pdi.setGetTime();
        this.allNotHas.Add(pdi);
    }

    public string getMessage()
    {
        // Recomputing first makes the numbers match the current lists.
        check();
        string message = string.Empty;
        message += "key" + this.protocolKey + "共收到" + allProtocol.Count + "条协议\r\n";
        message += "其中有发有收" + allGet.Count + "条 ";
        if (allSend.Count >0)
        {
            message += ProtocolDataManage.C_RED;
        }
        message += "有发无收" + allSend.Count + "条 " + ProtocolDataManage.C_CLEAR;
        if (allNotHas.Count > 0)
        {
            message +=  ProtocolDataManage.C_RED;
        }
        message += "有收无发" + allNotHas.Count + "条 " + ProtocolDataManage.C_CLEAR;
        message += "最少时间" + this.getTimeStr(minTime);
        // Red from one second upward, judged by getTimeOfSec's seconds field.
        if (getTimeOfSec(maxTime) >=1)
        {
            message += ProtocolDataManage.C_RED;
        }
        message += "最长时间" + this.getTimeOfSec(maxTime)+ ProtocolDataManage.C_CLEAR;
        message += "总用时间" + this.getTimeOfSec(allTime);
        if (getTimeOfSec((long)aveTime) >=1)
        {
            message +=  ProtocolDataManage.C_RED;
        } 
        message += "平均时间" + this.getTimeOfSec((long)aveTime)+ ProtocolDataManage.C_CLEAR;
        return message;
    }


    public void check()
    {
        this.maxTime = 0;
        // Starting at the sentinel lets the first allGet item set minTime. If allGet is empty,
        // minTime stays -1 and prints as 无效, while max, total and average stay 0.
        this.minTime = ProtocolDataSystem.STATIC_MIN_TIME;
        this.allTime = 0;
        this.aveTime = 0;
        ProtocolDataItem pd;
        for (int i = 0; i < allGet.Count; i++)
        {
            pd = allGet[i];
            maxTime = pd.getDiffTimeValue() > maxTime ? pd.getDiffTimeValue() : maxTime;
            if (minTime == ProtocolDataSystem.STATIC_MIN_TIME)
            {
                this.minTime = pd.getDiffTimeValue();
            }
            else
            {
                minTime = pd.getDiffTimeValue() < minTime ? pd.getDiffTimeValue() : minTime;
            }
            allTime += pd.getDiffTimeValue();
        }
        if (allGet.Count != 0)
        {
            // Long division truncates before the value is stored as float: 25 ticks over 2 items
            // gives 12.
            this.aveTime = allTime / allGet.Count;
        }
    }

    public void printAllLogic()
    {
        Debug.LogError(getMessage());
    }

    /// <summary>
    /// Renders a tick duration as a clock time from year 1, so 15,000,000 ticks shows as one and a
    /// half seconds past midnight.
    /// </summary>
    public string getTimeStr(long time)
    {
        if (time != STATIC_MIN_TIME)
        {
            return new System.DateTime(time).ToLongTimeString();
        }
        return "无效";
    }

    /// <summary>
    /// Returns only the Second field of a DateTime built from the ticks, 0 to 59: 15,000,000 ticks
    /// gives 1, and the sentinel gives 0.
    /// </summary>
    public int getTimeOfSec(long time)
    {
        if (time != STATIC_MIN_TIME)
        {
            return new System.DateTime(time).Second;
        }
        return 0;
    }
}
