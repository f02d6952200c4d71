/*
 * Groups request timing records by protocol type. A lazily created singleton keeps one
 * ProtocolDataSystem per type, and the static put methods route send and receive events to them.
 * Sends are recorded by type and guid. When TIME_LOGIC_IS_NEW is false, receipts are matched by
 * type. When it is true, receipts are matched through putGetProtocolOfGuid, which searches every
 * system. printMessage builds a color-tagged summary of all systems.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProtocolDataManage
{
    /// <summary>
    /// One system per protocol type, appended on first use and never removed.
    /// </summary>
    private List<ProtocolDataSystem> listSystem = new List<ProtocolDataSystem>();

	public const int OUT_TIME_VALUE = 1;

    public static string C_GREEN = "[00ff00]";
    public static string C_RED = "[ff0000]";
    /// <summary>
    /// Static initializers run in textual order, so C_GREEN is already set here; placed above it,
    /// C_CLEAR would be just "[-]". Text after C_CLEAR reopens green.
    /// </summary>
    public static string C_CLEAR = "[-]" + C_GREEN; 



    static private ProtocolDataManage instance = null;
    public static bool TIME_LOGIC_IS_NEW = true;
    
    /// <summary>
    /// Created on first access; every static method works on this one shared instance.
    /// </summary>
    public static ProtocolDataManage Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ProtocolDataManage();
                
            }
            return instance;
        }
    }

    /// <summary>
    /// Linear search by key. On a miss it creates and registers a system, so it never returns null
    /// and a new type starts with empty lists.
    /// </summary>
    public ProtocolDataSystem getProtocolDataSystem(int protocolType)
    {
        for (int i = 0; i < listSystem.Count; i++)
        {
            if (listSystem[i].protocolKey == protocolType)
            {
                return listSystem[i];
            }
        }
        //创建出新的
        ProtocolDataSystem ss = new ProtocolDataSystem(protocolType);
        listSystem.Add(ss);
        return ss;
    }
    public static void putStartProtocol(NetConfig.HttpTaskType type, string guid)
    {
        putStartProtocol((int)type, guid);
    }

    public static void putStartProtocol(int type,string guid)
    {
        int t = type;
        ProtocolDataSystem pds = Instance.getProtocolDataSystem(t);
        pds.setStartProtocol(guid);
    }

    public static void putGetProtocol(NetConfig.HttpTaskType type, string guid)
    {
        putGetProtocol((int)type, guid);
    }


    public static void putGetProtocol(int type, string guid)
    {
        // While TIME_LOGIC_IS_NEW is true, receipts by type are ignored and putGetProtocolOfGuid
        // handles them instead.
        if (TIME_LOGIC_IS_NEW)
        {
            return;

        }
        int t = type;
        ProtocolDataSystem pds = Instance.getProtocolDataSystem(t);
        pds.setGetProtocol(guid);
    }

    public static void putGetProtocolOfGuid(string guid)
    {
        // With the flag false this method does nothing, so only one of the two receipt paths is
        // active at a time.
        if (TIME_LOGIC_IS_NEW)
        {
            // Takes the first system whose allProtocol holds the guid, so the receipt is credited
            // to the type that sent it and only that system is updated.
            for (int i = 0; i < Instance.listSystem.Count; i++)
            {
                if (Instance.listSystem[i].hasGetProtocol(guid))
                {
                    Instance.listSystem[i].setGetProtocol(guid);
                    return;

                }
            }
            // No system sent this guid; unlike setGetProtocol's fallback, nothing is added to any
            // allNotHas list.
            Debug.LogError(GzDebug.GetLogError("guid" + guid + "的协议未找到"));
        }
    }

    public static string printMessage()
    {
        string message = C_GREEN;
        message += NetConfig.HttpUrl + "\r\n";
        message += "共" + Instance.listSystem.Count + "个协议\r\n";
        // The total counts items still waiting for a reply; a nonzero total turns the following
        // text red until C_CLEAR.
        if (Instance.GetAllOnlySendCount() >0)
        {
            message += C_RED;
        }
        message += "其中有 " + Instance.GetAllOnlySendCount() + C_CLEAR;
        if (Instance.getAllOnlyNotSendCount() > 0)
        {
            message += C_RED;
        }
        message += " 有发无收:" + Instance.getAllOnlyNotSendCount() +"有收无发\r\n" + C_CLEAR;

         
       
        for (int i = 0; i < Instance.listSystem.Count; i++ )
        {
            // Each system's getMessage runs check, so statistics are recomputed on every print.
            message += C_GREEN + "第"+i+ "个协议信息" + Instance.listSystem[i].getMessage() + "\r\n" + "\r\n";
        }
       Debug.LogError(message);
 
       return message;
       
    }

    /// <summary>
    /// Sums allSend across systems, i.e. requests sent with no reply yet.
    /// </summary>
    public int GetAllOnlySendCount()
    {
        int value = 0;
        for (int i = 0; i < listSystem.Count; i++)
        {
            value += listSystem[i].allSend.Count;
        }
        return value;
    }

    public int getAllOnlyGetCount()
    {
        int value = 0;
        for (int i = 0; i < listSystem.Count; i++)
        {
            value +=     listSystem[i].allGet.Count;
        }
        return value;
    }


    /// <summary>
    /// Sums allNotHas across systems, i.e. receipts that matched no send.
    /// </summary>
    public int getAllOnlyNotSendCount()
    {

        int value = 0;
        for (int i = 0; i < listSystem.Count; i++)
        {
            value += listSystem[i].allNotHas.Count;
        }
        return value;

    }

    //超过10秒 或者11秒
    public int GetTimeBig(long time)
    {
        // Converts ticks to whole seconds rounded up: 15,000,000 ticks is 1.5, which truncates to
        // 1, and since 1 < 1.5 it returns 2. Exactly 10,000,000 returns 1, and negatives return 0.
        if (time < 0)
        {
            return 0;
        }
        double dt = ((double)time) / 10000000;
        int a = (int)dt;
        if (a <dt)
        {
            return a+1;
        }
        return a;
    }


}
