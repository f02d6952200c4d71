/*
 * Serialization base and server reply shapes, read and written with LitJson. Serialize.encode
 * writes any subclass's public state as JSON. The reply wrappers add a typed data payload to the
 * key, code and message fields. Two data classes take a nested JSON array held in a string and, in
 * a write-only setter, decode it into a list of models.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// 接口返回基础数据
/// </summary>
public class Serialize
{
    public Serialize()
    { }

    public virtual string  encode()
    {
        // ToJson maps the object's runtime type, so subclass fields are written too.
        return JsonMapper.ToJson(this);
    }
}

public class SyncRecentMateList : ServerDataBaseContent
{    
    public RecentMateListData data;
}


public class RecentMateListData
{
    private string m_r_teams = string.Empty;
    public List<RecentMateModel> m_mapMembers = new List<RecentMateModel>();

    /// <summary>
    /// Write-only, so mapping only fills it; the string is decoded as a RecentMateModel array and
    /// appended. The list is never cleared, so setting it twice duplicates members.
    /// </summary>
    public string r_teams
    {
        set
        {
            m_r_teams = value;

            if (string.IsNullOrEmpty(m_r_teams) == false)
            {
                RecentMateModel[] iar = JsonMapper.ToObject<RecentMateModel[]>(m_r_teams);
                if (iar != null)
                {
                    foreach (RecentMateModel ir in iar)
                    {
                        m_mapMembers.Add(ir);
                    }
                }
            }
        }    	
    }   
}

public class InvitationNotice : ServerDataBaseContent
{
    public InvitationNoticeList data;
}

public class InvitationNoticeList
{
    string m_msessage = string.Empty;
    public List<InvitationNoticeModel> m_mapMsessage = new List<InvitationNoticeModel>();

    public string msessage
    {
        set
        {
            m_msessage = value;

            // The string must hold a JSON array of InvitationNoticeModel objects; these are
            // appended to m_mapMsessage, which is not cleared first.
            if (string.IsNullOrEmpty(m_msessage) == false)
            {
                InvitationNoticeModel[] ir = JsonMapper.ToObject<InvitationNoticeModel[]>(m_msessage);
                foreach (InvitationNoticeModel ini in ir)
                {
                    m_mapMsessage.Add(ini);
                }
            }
        }
    }
    
}


public class InvitationNoticeModel
{    
    public string toUser { get; set; }
    public int fromUser { get; set; }
    public string fromUserName { get; set; }
    public string fromTeamId { get; set; }
}



public class RecentMateModel
{
    public int icon = 0;
    public int uid = -1;
    public string uname = string.Empty;
    public int state = -1;
}

public class MarqueeServerInfo : ServerDataBaseContent
{
    public MarqueeInfo data;
}

public class MarqueeInfo
{
    public string value = string.Empty;
}
