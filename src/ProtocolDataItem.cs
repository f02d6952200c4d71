/*
 * Records one request's id, sequence index, and send and receive stamps in DateTime ticks (100 ns
 * units). It formats the stamps and their difference as clock-time strings.
 */
using UnityEngine;

public class ProtocolDataItem{
    ///<summary>
    ///协议id//
    ///</summary>
    public int protocol_id = 0;
    ///<summary>
    ///协议流水号//
    ///</summary>
    public string index;
    ///<summary>
    ///发送出去的时间//
    ///</summary>
    public long sendTime = 0;
    ///<summary>
    ///再次收到的时间//
    ///</summary>
    public long getTime = 0;



    public string getMessage()
    {
        string message = "协议id" + protocol_id + "顺序" + index + ":发送时间" + getSendTimeStr() + "接收时间" + getGetimeStr() + "时间差" + getDiffTimeStr();
        return message;
    }

    public string getSendTimeStr()
    {
        return new System.DateTime(this.sendTime).ToLongTimeString();
    }

    public string getGetimeStr()
    {
        return new System.DateTime(this.getTime).ToLongTimeString();
    }

    public long getDiffTimeValue()
    {
        // Negative when only the send was stamped, since getTime stays 0; getDiffTimeStr shows "-"
        // in that case.
        return this.getTime - this.sendTime;
    }

    public string getDiffTimeStr()
    {
        long diff = this.getDiffTimeValue();
        if (diff < 0)
        {
            return "-";
        }
        // Treats the tick difference as a DateTime from year 1, so 25,000,000 ticks formats as two
        // and a half seconds past midnight.
        return new System.DateTime(diff).ToLongTimeString();
    }

    public void setSendTime()
    {
        this.sendTime = System.DateTime.Now.Ticks;
    }

    public void setGetTime()
    {
        this.getTime = System.DateTime.Now.Ticks;
    }
}
