/*
 * Holds the game-state records received over the socket and the decoder that fills them from a
 * binary frame. getHerosListNew walks the frame with a single running index: first a status byte,
 * then two timestamps, then a stream of two-byte tags. Each tag dispatches to a reader for heroes,
 * objects, spikes, saws, smog, kill broadcasts or the room entry time. Each reader takes the index
 * by ref, reads fixed-width fields through BitConverter and advances the index past them, so the
 * order of reads is the wire layout. The records implement DeepCopy so callers can keep a copy of
 * a decoded frame.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class Point : IDeepCopy
{
    public float x;
    public float y;
    /// <summary>
    /// vx and vy are filled only for baby positions; getHeroNew leaves them 0 for heroes.
    /// </summary>
    public float vx;
    public float vy;
    public object DeepCopy()
    {
        return new Point()
        {
            x = this.x,
            y = this.y,
            vx = this.vx,
            vy = this.vy,
        };
    }
}

public class Skill : IDeepCopy
{
    public float moveX;
    public float moveY;
    public long skillTime;
    
    public object DeepCopy()
    {
        return new Skill()
        {
            moveX = this.moveX,
            moveY = this.moveY,
            skillTime = this.skillTime
        };
    }
}

public class  Room : IDeepCopy
{
    public int roomId;
    public int state;
    public long createTime;
    public long beginTime;
    public int aliveNumber;
    public int level;
    public int number;
    public int roomMap;
    public object DeepCopy()
    {
        return new Room()
        {
            roomId = this.roomId,
            state = this.state,
            createTime = this.createTime,
            beginTime = this.beginTime,
            aliveNumber = this.aliveNumber,
            level = this.level,
            number = this.number,
            roomMap = this.roomMap
        };
    }
}

public class Obj : IDeepCopy
{
    public int id;
    public int type;
    public int skillId;
    public float x;
    public float y;
    public int count;
    public object DeepCopy()
    {
        return new Obj()
        {
            id = this.id,
            type = this.type,
            skillId = this.skillId,
            x = this.x,
            y = this.y,
            count = this.count
        };
    }
}
public class Buff : IDeepCopy
{
    public int skillId;
    public long time;
    public object DeepCopy()
    {
        return new Buff()
        {
            skillId = this.skillId,
            time = this.time
        };
    }
}
public class CodeData : IDeepCopy
{
    public int code;
    public string content;
    public object DeepCopy()
    {
        return new CodeData()
        {
            code = this.code,
            content = this.content
        };
    }
}

public class HerosList : IDeepCopy
{
    public long upTimestamp;
    /// <summary>
    /// getHerosListNew sets this to the server time read from the frame, and every hero decoded
    /// from that frame receives the same value as its own timestamp.
    /// </summary>
    public long timestamp;
    public long timestampDelta;

    public bool isPolation;
    public Dictionary<long, SocketHeroData> heros;

    /// <summary>
    /// Filled only when the frame carries the room-state tag; otherwise it stays 0.
    /// </summary>
    public long enterRoomTime;
    public Room room;

    public List<Obj> objs;
    public List<Spike> spikes;
    public List<CircularSaw> circularSaws;
    public List<ToxicSmog> toxicSmogs;
    //大逃杀
    public List<KillBroadCast> killBroadCasts;
    public CodeData codeData;

    public object DeepCopy()
    {
        HerosList tempData = new HerosList();
        tempData.upTimestamp = this.upTimestamp;
        tempData.timestamp = this.timestamp;
        tempData.timestampDelta = this.timestampDelta;
        tempData.isPolation = this.isPolation;

        tempData.heros = new Dictionary<long, SocketHeroData>();
        // The copy is keyed by each hero's entityId rather than by the source key; for
        // dictionaries built by getHerosListNew the two agree.
        foreach (KeyValuePair<long, SocketHeroData> hero in this.heros)
        {
            tempData.heros.Add(hero.Value.entityId, (SocketHeroData)hero.Value.DeepCopy());
        }
        tempData.enterRoomTime = this.enterRoomTime;

        if (this.room != null)
        {
            tempData.room = (Room)this.room.DeepCopy();
        }

        // Null lists stay null in the copy, and each element is copied through its own DeepCopy.
        if (this.objs != null)
        {
            tempData.objs = new List<Obj>();
            foreach (Obj obj in this.objs)
            {
                tempData.objs.Add((Obj)obj.DeepCopy());

            }
        }

        if (this.spikes != null)
        {
            tempData.spikes = new List<Spike>();
            foreach (Spike spike in this.spikes)
            {
                tempData.spikes.Add((Spike)spike.DeepCopy());
            }
        }

        if (this.circularSaws != null)
        {
            tempData.circularSaws = new List<CircularSaw>();
            foreach (CircularSaw circularSaw in this.circularSaws)
            {
                tempData.circularSaws.Add((CircularSaw)circularSaw.DeepCopy());
            }
        }

        if (this.toxicSmogs != null)
        {
            tempData.toxicSmogs = new List<ToxicSmog>();
            foreach (ToxicSmog toxicSmog in this.toxicSmogs)
            {
                tempData.toxicSmogs.Add((ToxicSmog)toxicSmog.DeepCopy());
            }
        }

        if (this.killBroadCasts != null)
        {
            tempData.killBroadCasts = new List<KillBroadCast>();
            foreach (KillBroadCast killBroadCast in this.killBroadCasts)
            {
                tempData.killBroadCasts.Add((KillBroadCast)killBroadCast.DeepCopy());
            }
        }
		
		// Unlike the other members, the CodeData instance is shared by reference between the
		// original and the copy.
		tempData.codeData = codeData;

        return tempData;
    }
}

public class Atk : IDeepCopy
{
    public float angle;
    public long atkTime;
    public object DeepCopy()
    {
        return new Atk()
        {
            angle = this.angle,
            atkTime = this.atkTime
        };
    }
}

public class Baby : IDeepCopy
{
    public Atk atk;
    public int entityId;
    public Point point;
    public int skillId;
    /// <summary>
    /// getBabysNew sets this to the owning hero's entityId, linking each baby back to its hero.
    /// </summary>
    public long topEntityId;
    public object DeepCopy()
    {
        // Both atk and point are cloned through their own DeepCopy, so both must be set, as
        // getBabysNew always sets them.
        return new Baby()
        {
            atk = (Atk)this.atk.DeepCopy(),
            entityId = this.entityId,
            point = (Point)this.point.DeepCopy(),
            skillId = this.skillId,
            topEntityId = this.topEntityId
        };
    }
}

public class SocketHeroData : IDeepCopy
{
	public long timestamp;
	
	public long entityId;	//ID
	public int type;//1 为Bot
	public float hp;
	public float blueHp;

	public int moving;	//否处在移动状态 0:空闲未移动 1:移动 2:击飞 3:大招技能位移
	public int userId;
	public string nickName;
	public int level;
	public float exp;
	public float hpMax;
	
	public List<int> skillList;
	/// <summary>
	/// Maps a fight type to its skill ids. It is filled only from the optional skill-group section
	/// of a hero record, and DeepCopy leaves it null.
	/// </summary>
	public Dictionary<int, List<int>> newSkilLDic;
	public List<Baby> babys;
	public Point point;
	public Skill skill;
    public List<Buff> buffs;
    public long eTime;
    public int fightNum;
    public int topFightNum;

	public int skinId;
	/// <summary>
	/// Read from the wire only in the three modes that carry it; otherwise it stays false.
	/// </summary>
	public bool bReliveFlag; //重生标记

    public object DeepCopy()
    {
        SocketHeroData tempHeroData = new SocketHeroData();
        tempHeroData.timestamp = this.timestamp;
        tempHeroData.entityId = this.entityId;
        tempHeroData.type = this.type;
        tempHeroData.hp = this.hp;
        tempHeroData.blueHp = this.blueHp;
        tempHeroData.moving = this.moving;
        tempHeroData.userId = this.userId;
        tempHeroData.nickName = this.nickName;
        tempHeroData.level = this.level;
        tempHeroData.exp = this.exp;
        tempHeroData.hpMax = this.hpMax;

        if (this.skillList != null)
        {
            tempHeroData.skillList = new List<int>();
            foreach (int skillId in this.skillList)
            {
                tempHeroData.skillList.Add(skillId);
            }
        }

        tempHeroData.newSkilLDic = null;
        if (this.babys != null)
        {
            tempHeroData.babys = new List<Baby>();
            foreach (Baby baby in this.babys)
            {
                tempHeroData.babys.Add((Baby)baby.DeepCopy());
            }
        }

        if (this.point != null)
        {
            tempHeroData.point = (Point)this.point.DeepCopy();
        }

        if (this.skill != null)
        {
            tempHeroData.skill = (Skill)this.skill.DeepCopy();
        }
		
		if(this.buffs != null)
		{
			tempHeroData.buffs = new List<Buff>();
			foreach(Buff buff in this.buffs)
			{
				tempHeroData.buffs.Add((Buff)buff.DeepCopy());
			}
		}

        tempHeroData.eTime = this.eTime;
		
		tempHeroData.fightNum = this.fightNum;

        tempHeroData.topFightNum = this.topFightNum;

		tempHeroData.skinId = this.skinId;

        return tempHeroData;
    }
	
	public string getMessage()
	{
		string message = string.Empty;
		message = "角色ID"+ entityId + "名字" + nickName +"皮肤" + skinId;
		return message;
	}	
	
	public string getLongMessage()
	{
		// Appends the summary pieces to a StringBuffer in order. It reads skillList.Count and
		// babys.Count, so both lists must be present.
		StringBuffer stringBuffer = new StringBuffer ();
		stringBuffer.append(getMessage());
		stringBuffer.append("角色基础属性");
		stringBuffer.append("生命"+ hp + "/" + hpMax);
		stringBuffer.append("蓝血"+ blueHp);
		
		stringBuffer.append("技能" + skillList.Count);
		for(int i = 0; i < skillList.Count; i++)
		{
			stringBuffer.append("第" + i + "技能ID" + skillList[i]);
		}

		stringBuffer.append("小跟班" + babys.Count);
		for(int i = 0; i < babys.Count; i++)
		{
			stringBuffer.append("小班跟第" + i + "是" + babys[i].skillId);
		}
		return stringBuffer.getMessage();
	}
}

// 地刺的数据
public class Spike : IDeepCopy
{
	public int idx;
	public int state; 
    public object DeepCopy()
    {
        return new Spike()
        {
            idx = this.idx,
            state = this.state
        };
    }
}

//圆锯
public class CircularSaw : IDeepCopy
{
    public int idx;
    public float x;
    public float y;
    public float mx;
    public float my;
    public object DeepCopy()
    {
        return new CircularSaw()
        {
            idx = this.idx,
            x = this.x,
            y = this.y,
            mx = this.mx,
            my = this.my
        };
    }
}
//毒气
public struct ToxicSmog : IDeepCopy
{
    public int idx;
    public float x;
    public float y;
    public float radius;
    /// <summary>
    /// Because this is a struct, DeepCopy returns a boxed copy, which the cast in
    /// HerosList.DeepCopy unboxes.
    /// </summary>
    public object DeepCopy()
    {
        return new ToxicSmog()
        {
            idx = this.idx,
            x = this.x,
            y = this.y,
            radius = this.radius,
        };
    }
}

/// <summary>
/// 击杀广播
/// </summary>
public struct KillBroadCast : IDeepCopy
{
    /// <summary>
    /// 角色死亡规则
    /// </summary>
    /*
     1=死亡；
     2=复活；
             */
    public int type;
    public long eidAtt;
    public long eidDeath;
    public string nameAtt;
    public string nameDeath;

    public object DeepCopy()
    {
        return new KillBroadCast()
        {
            type = this.type,
            eidAtt = this.eidAtt,
            eidDeath = this.eidDeath,
            nameAtt = this.nameAtt,
            nameDeath = this.nameDeath,
        };
    }
}

public class NetByteClassData
{
    #region 固定公共缓冲区
    /// <summary>
    /// Shared scratch buffer for getNickName. Every call clears and overwrites it, so its contents
    /// hold only until the next name is read.
    /// </summary>
    static byte[] LocalBuffer = new byte[101];//昵称最对支持13个字，按3字节包含，当UTF8时需要33-36个字节不等，此处取101-1=100个字节长度 
    #endregion

    /// <summary>
    /// Decodes one frame and reports in skipIdx the index where decoding stopped. The first two
    /// bytes are skipped and a status code byte sits at index 2. Only for code 0 follow the server
    /// time at 3–10, upTimestamp at 11–18 and tagged records from 19 on. A frame with a nonzero
    /// code returns empty collections and skipIdx 3.
    /// </summary>
    public static HerosList getHerosListNew(byte[] buffer, int length, ref int skipIdx)
    {
        //当前索引
        int nLength = 2;

        // skipIdx is set here, so it already holds 2 if the code byte read below throws.
        skipIdx = nLength;

        HerosList herosList = new HerosList();

        Dictionary<long, SocketHeroData> heroDic = new Dictionary<long, SocketHeroData>();

        List<Obj> objList = new List<Obj>();

        List<Spike> spikeList = new List<Spike>();

        List<CircularSaw> circularSawList = new List<CircularSaw>();

        List<ToxicSmog> ToxicSmogList = new List<ToxicSmog>();

        List<KillBroadCast> killBroadCastList = new List<KillBroadCast>();
        //room
        Room room = new Room();
        CodeData codeData = new CodeData();

        int code = buffer[nLength];
        nLength++;

        codeData.code = code;

        //经验痕迹清空
        GzNetData.getInstance().battleData.clear();
        if (code == 0)
        {
            // The server time is stored in TempNetData as well as on the result.
            Singleton<TempNetData>.Instance.serverTime = BitConverter.ToInt64(buffer, nLength);
            nLength += 8;
            herosList.timestamp = Singleton<TempNetData>.Instance.serverTime;

            herosList.upTimestamp = BitConverter.ToInt64(buffer, nLength);
            nLength += 8;

            // Array indexing throws IndexOutOfRangeException, and BitConverter throws
            // ArgumentException or its subclass ArgumentOutOfRangeException, when a read runs off
            // the buffer. Duplicate dictionary keys also throw ArgumentException. The catches end
            // the scan and keep the records already collected.
            try
            {
                // The scan stops at a pair of zero bytes, when fewer than two bytes remain before
                // length, or at the first unknown tag.
                while ((nLength + 1 < length) && (buffer[nLength] != 0 || buffer[nLength + 1] != 0))
                {
                    // Each branch steps past the two-byte tag and lets the reader advance the
                    // index. Reads past length but still inside the array do not throw, so a
                    // record is added only if the index has not passed length; an overrun ends the
                    // scan and drops that record.
                    if (buffer[nLength] == 0x73 && buffer[nLength + 1] == 0x70)	//地刺
                    {
                        nLength += 2;
                        Spike spike = getSpikeNew(ref buffer, ref nLength);
                        if (nLength > length) break;
                        spikeList.Add(spike);
                        continue;
                    }
                    else if (buffer[nLength] == 0x63 && buffer[nLength + 1] == 0x69)	//圆锯
                    {
                        nLength += 2;
                        CircularSaw spike = getCircularSaw(ref buffer, ref nLength);
                        if (nLength > length) break;
                        circularSawList.Add(spike);
                        continue;
                    }
                    else if (buffer[nLength] == 0x55 && buffer[nLength + 1] == 0x23)	//毒气
                    {
                        nLength += 2;
                        ToxicSmog toxicSmog = getToxicSmog(ref buffer, ref nLength);
                        if (nLength > length) break;
                        ToxicSmogList.Add(toxicSmog);
                        continue;
                    }
                    else if (buffer[nLength] == 0x11 && buffer[nLength + 1] == 0x12)	//击杀广播
                    {
                        nLength += 2;
                        List<KillBroadCast> killBroadCast = getKillBroadCast(ref buffer, ref nLength);
                        if (nLength > length) break;
                        killBroadCastList.AddRange(killBroadCast);
                        continue;
                    }
                    else if (buffer[nLength] == 0x45 && buffer[nLength + 1] == 0x6E)	//En  entity
                    {
                        nLength += 2;
                        byte flag = buffer[nLength];
                        nLength++;
                        // A one-byte flag after the tag picks the entity kind: 0x00 for a hero,
                        // 0x01 for an object. Any other flag is consumed with no further reads.
                        switch (flag)
                        {
                            case 0x00:
                                SocketHeroData heroData = getHeroNew(ref buffer, ref nLength);
                                // This break leaves only the switch; the while condition then ends
                                // the scan, since nLength + 1 is no longer below length.
                                if (nLength > length) break;
                                heroData.timestamp = herosList.timestamp;
                                // Dictionary.Add throws ArgumentException on a repeated entityId
                                // in one frame, and the catch below turns that into the end of the
                                // scan.
                                heroDic.Add(heroData.entityId, heroData);
                                break;
                            case 0x01:
                                // Object records are decoded only while this setting is on; when
                                // it is off, no object bytes are consumed here.
                                if (Singleton<GameValues>.Instance.isUpdateNetFood)
                                {
                                    Obj objData = getObjNew(ref buffer, ref nLength);
                                    if (nLength > length) break;
                                    objList.Add(objData);
                                }
                                break;
                        }
                        continue;
                    }
                    else if (buffer[nLength] == 0x65 && buffer[nLength + 1] == 0x72)	//room state
                    {
                        nLength += 2;
                        // Checked before reading: an 8-byte value that would end past length stops
                        // the scan.
                        if (nLength + 8 > length) break;
                        herosList.enterRoomTime = BitConverter.ToInt64(buffer, nLength);
                        nLength += 8;
                        continue;
                    }
                    else
                    {
                        //不识别
                        break;
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                //数据不完整，不识别
            }
            catch (ArgumentException)
            {
                //数据不完整，不识别
            }
        }

        // Reports where decoding stopped, including after an exception or an unknown tag.
        skipIdx = nLength;

        herosList.heros = heroDic;
        herosList.objs = objList;
        herosList.spikes = spikeList;
        herosList.codeData = codeData;

        herosList.circularSaws = circularSawList;
        herosList.toxicSmogs = ToxicSmogList;

        herosList.killBroadCasts = killBroadCastList;


        // After the first decoded frame this flag is true and stays true.
        if (!Singleton<TempNetData>.Instance.isInitFood)
        {
            Singleton<TempNetData>.Instance.isInitFood = true;
        }

        return herosList;

    }

    /// <summary>
    /// Copies bytes from skipIdx into LocalBuffer up to a zero terminator, at most
    /// LocalBuffer.Length of them. It sets count to the bytes consumed, including the terminator.
    /// For two nonzero bytes followed by 0, LocalBuffer holds those two bytes then zeros, and count
    /// is 3.
    /// </summary>
    static byte[] getNickName(byte[] buffer, int skipIdx, ref int count)
    {

        //昵称最对支持13个字，按3字节包含，当UTF8时需要33-36个字节不等，此处取101-1=100个字节长度 
        int buffLen = LocalBuffer.Length;

        // Clearing first leaves zeros after the name, which getNickNameStr trims.
        Array.Clear(LocalBuffer, 0, buffLen);

        int nameCount = 0;
        for (int j = 0; j < buffLen; j++)
        {
            if (buffer[skipIdx] == 0)
            {
                skipIdx++;
                count = nameCount + 1;
                break;
            }
            LocalBuffer[j] = buffer[skipIdx];
            nameCount++;
            skipIdx++;
        }

        return LocalBuffer;
    }

    //名字专程转字符串
    static string getNickNameStr(byte[] buffer, int skipIdx, ref int count)
    {
        //获取名字字节数组
        byte[] nicknameBytes = getNickName(buffer, skipIdx, ref count);

        // The whole 101-byte buffer is decoded, so TrimEnd removes the trailing zero padding.
        return Encoding.GetEncoding("UTF-8").GetString(nicknameBytes).TrimEnd('\0');
    }

    //仅取名字转字符串 遍历结束索引
    public static string getNickName(byte[] buffer, ref int skipIdx)
    {

        // Reads a zero-terminated UTF-8 name at skipIdx and moves skipIdx past its terminator. A
        // 5-byte name advances it by 6.
        int count = 0;

        //返回转换后的名字
        string nameStr = getNickNameStr(buffer, skipIdx, ref count);

        //索引累加
        skipIdx = skipIdx + count;

        return nameStr;
    }

    /// <summary>
    /// Reads one hero record starting at length and leaves length just past it. The fixed part, in
    /// order: entityId (8); a type byte only in eOneUnlimitedNew, eOneUnlimitedRoomNew and
    /// eBattleRoyale; x and y (2 each); hp and blueHp floats (4 each); userId (4); a
    /// zero-terminated name; level (1); exp (4); hpMax (2); moving (1); eTime (8); fightNum and
    /// topFightNum (2 each); skinId (1); and, in the same three modes, a relive byte.
    /// </summary>
    public static SocketHeroData getHeroNew(ref byte[] buffer, ref int length)
    {

        SocketHeroData heroData = new SocketHeroData();

        heroData.entityId = BitConverter.ToInt64(buffer, length);
        length = length + 8;

		// The current mode must match the sender's layout; a mismatch shifts every later field by
		// one byte.
		if(GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew ||
		   GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew || 
			GameLogic.ModeManager.getModeType() == EModeType.eBattleRoyale)
		{ 
			heroData.type = buffer[length];
			length = length + 1;
		} 
        Point point = new Point();

        // Positions travel as signed 16-bit hundredths. A raw 1234 becomes 12.34 and -500 becomes
        // -5.0, so the range is -327.68 to 327.67.
        point.x = BitConverter.ToInt16(buffer, length) / 100.0f;
        length = length + 2;

        point.y = BitConverter.ToInt16(buffer, length) / 100.0f;
        length = length + 2;

        heroData.point = point;

        heroData.hp = BitConverter.ToSingle(buffer, length);
        length = length + 4;
		
		heroData.blueHp = BitConverter.ToSingle(buffer, length);
		length = length + 4;

        heroData.userId = BitConverter.ToInt32(buffer, length);
        length = length + 4;

        //name 13个汉字或者13个含字母数字的组合
        int count = 0;
        // The name is copied into TempNetData.tempNameBuffer, at most 100 bytes. The terminator is
        // consumed but not counted, so count is the UTF-8 byte length passed to GetString.
        for (int i = 0; i < 100; i++)
        {
            if (buffer[length] == 0)
            {
                Singleton<TempNetData>.Instance.tempNameBuffer[count] = 0;
                length += 1;
                break;
            }
            Singleton<TempNetData>.Instance.tempNameBuffer[count] = buffer[length];
            count++;
            length += 1;
        }
        //中文字符占用3个字节，中文的话最多4个字符，其他字符最多13个
        heroData.nickName = System.Text.Encoding.GetEncoding("UTF-8").GetString(Singleton<TempNetData>.Instance.tempNameBuffer, 0, count);

        heroData.level = buffer[length];
        length += 1;

        heroData.exp = System.BitConverter.ToInt32(buffer, length);
        length += 4;

        // hpMax is a 16-bit integer on the wire, although hp is a float.
        heroData.hpMax = BitConverter.ToInt16(buffer, length);
        length = length + 2;

        heroData.moving = buffer[length];
        length += 1;

        heroData.eTime = BitConverter.ToInt64(buffer, length);
        length += 8;

        heroData.fightNum = BitConverter.ToInt16(buffer, length);
        length += 2;

        heroData.topFightNum = BitConverter.ToInt16(buffer, length);
        length += 2;

		heroData.skinId = buffer[length];
        length += 1;

		if(GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedNew || 
			GameLogic.ModeManager.getModeType() == EModeType.eOneUnlimitedRoomNew||
			GameLogic.ModeManager.getModeType()==EModeType.eBattleRoyale)
		{
			// Only a byte equal to 1 sets the flag; the postfix increment consumes the byte either
			// way.
			heroData.bReliveFlag = (buffer[length++]==1 ? true : false);
		}

		//等于0是默认皮肤】
		if (heroData.skinId == 0) {
			heroData.skinId = 1;
		}
		
		//buff数据
		if (buffer[length] == 0x62 && buffer[length + 1] == 0x75)//bu
        {


            // The optional sections are recognised by their two-byte tags and checked once each,
            // in the order buffs, babies, skill, skill groups. A section out of that order is not
            // read here.
            length += 2;
            heroData.buffs = getBuffsNew(ref buffer,ref length);
			

        }
		
		//baby跟班
		if (buffer[length] == 0x62 && buffer[length + 1] == 0x61)//ba
        {
            length += 2;
            heroData.babys = getBabysNew(heroData.entityId, ref buffer, ref length);
        }
		//主角技能
		if (buffer[length] == 0x73 && buffer[length + 1] == 0x6B)//sk
        {
            length += 2;
            heroData.skill = getSkillNew(ref buffer, ref length);

        }
		
		//新的角色技能系统
        if (buffer[length] == 0x73 && buffer[length + 1] == 0x7D)//s}
        {
            length += 2;
            // Skill groups are a group count byte, then per group a fightType byte, a length byte
            // and that many 16-bit skill ids. Bytes 01 02 02 plus two ids make one group of type 2
            // with two skills, 7 bytes after the tag.
            byte group = buffer[length];
            length += 1;

            heroData.newSkilLDic = new Dictionary<int, List<int>>();
            for (int i = 0; i < group; i++)
            {
                List<int> skillList = new List<int>();
                byte fightType = buffer[length];
                length += 1;

                int skillListLen = buffer[length];
                length += 1;

                for (int j = 0; j < skillListLen; j++)
                {
                    int skillId = System.BitConverter.ToInt16(buffer, length);
                    skillList.Add(skillId);
                    length += 2;
                }

                // Groups with no ids are skipped. A repeated fightType makes Add throw
                // ArgumentException, which ends the frame scan in getHerosListNew.
                if (skillList.Count > 0)
                {
                    heroData.newSkilLDic.Add((int)fightType, skillList);
                }
            }
        }

        return heroData;
    }

    /// <summary>
    /// Reads two float components and an 8-byte time, 16 bytes in all.
    /// </summary>
    public static Skill getSkillNew(ref byte[] buffer, ref int length)
    {
        Skill skillData = new Skill();


        skillData.moveX = System.BitConverter.ToSingle(buffer, length);
        length += 4;

        skillData.moveY = System.BitConverter.ToSingle(buffer, length);
        length += 4;

        skillData.skillTime = System.BitConverter.ToInt64(buffer, length);
        length += 8;

        return skillData;
    }

    /// <summary>
    /// Reads an object: id (2), type (1), an extra 16-bit field only for type 5 (skillId) or type 6
    /// (count), then x and y in hundredths. A type-5 object takes 9 bytes and a type-1 object takes
    /// 7.
    /// </summary>
    public static Obj getObjNew(ref byte[] buffer, ref int length)
    {
        Obj objData = new Obj();

        objData.id = System.BitConverter.ToInt16(buffer, length);
        length += 2;


        objData.type = buffer[length];
        length += 1;

        if (objData.type == 5)
        {
            objData.skillId = System.BitConverter.ToInt16(buffer, length);
            length += 2;
        }
        if (objData.type == 6)
        {
            objData.count = 0;
            objData.count = System.BitConverter.ToInt16(buffer, length);
            length += 2;
        }

        objData.x = System.BitConverter.ToInt16(buffer, length) / 100.0f;
        length += 2;
        objData.y = System.BitConverter.ToInt16(buffer, length) / 100.0f;
        length += 2;

        return objData;
    }

    /// <summary>
    /// A count byte is followed by that many 24-byte records. Each holds position and velocity as
    /// four 16-bit hundredths, the attack angle (float), the attack time (8), entityId (2) and
    /// skillId (2). Three babies take 1 + 72 bytes.
    /// </summary>
    public static List<Baby> getBabysNew(long parentId, ref byte[] buffer, ref int length)
    {
        byte babyCount = buffer[length];
        length++;
		List<Baby> babyList = new List<Baby>();
		
        for (byte i = 0; i < babyCount; i++)
        {
            Baby baby = new Baby();
            Atk atk = new Atk();

            baby.point = new Point();
            baby.point.x = BitConverter.ToInt16(buffer, length) / 100.0f;
            length += 2;
            baby.point.y = BitConverter.ToInt16(buffer, length) / 100.0f;
            length += 2;
            baby.point.vx = BitConverter.ToInt16(buffer, length) / 100.0f;
            length += 2;
            baby.point.vy = BitConverter.ToInt16(buffer, length) / 100.0f;
            length += 2;

            baby.atk = new Atk();

            atk.angle = System.BitConverter.ToSingle(buffer, length);
            length += 4;
            atk.atkTime = System.BitConverter.ToInt64(buffer, length);
            length += 8;

            baby.atk = atk;

            baby.entityId = System.BitConverter.ToInt16(buffer, length);
            length += 2;
            baby.topEntityId = parentId;
            baby.skillId = System.BitConverter.ToInt16(buffer, length);
            length += 2;

			babyList.Add (baby);
        }
        return babyList;
    }

    /// <summary>
    /// A spike is two bytes: index and state.
    /// </summary>
    public static Spike getSpikeNew(ref byte[] buffer, ref int length)
    {
        Spike spike = new Spike();
        spike.idx = buffer[length];
        length++;
        spike.state = buffer[length];
        length++;

        if(Debugger.ifLog) { Debugger.Log("spike.idx =="+spike.idx); }

        return spike;
    }

    #region 圆锯
    /// <summary>
    /// A saw is 13 bytes: an index byte, its position as 16-bit hundredths, then the float
    /// components mx and my.
    /// </summary>
    public static CircularSaw getCircularSaw(ref byte[] buffer, ref int length)
    {
        CircularSaw saw = new CircularSaw();
        saw.idx = buffer[length];
        length++;

        saw.x = System.BitConverter.ToInt16(buffer, length) / 100.0f;
        length += 2;

        saw.y = System.BitConverter.ToInt16(buffer, length) / 100.0f;
        length += 2;

        saw.mx = System.BitConverter.ToSingle(buffer, length);
        length += 4;

        saw.my = System.BitConverter.ToSingle(buffer, length);
        length += 4;

        return saw;
    }
    #endregion

    #region 毒气
    /// <summary>
    /// A smog area is 7 bytes: an index, then x, y and radius as 16-bit values scaled by 0.01, so a
    /// raw radius of 250 becomes 2.5.
    /// </summary>
    public static ToxicSmog getToxicSmog(ref byte[] buffer, ref int length)
    {
        ToxicSmog toxicSmog = new ToxicSmog();
        toxicSmog.idx = buffer[length];
        length++;

        toxicSmog.x = System.BitConverter.ToInt16(buffer, length) * 0.01f ;
        length += 2;

		toxicSmog.y = System.BitConverter.ToInt16(buffer, length )* 0.01f;
        length += 2;

		toxicSmog.radius = System.BitConverter.ToInt16(buffer, length)* 0.01f;

        length += 2;

        return toxicSmog;
    }
	#endregion

	#region 击杀广播
	/// <summary>
	/// A count byte is followed by entries of victim id (8), victim name (zero-terminated) and a
	/// type byte. Only when the type is 1 do the attacker id (8) and name follow; any other type
	/// leaves eidAtt 0 and nameAtt null.
	/// </summary>
	public static List<KillBroadCast> getKillBroadCast(ref byte[] buffer, ref int length)
	{
        byte count = buffer[length];
        length++;
        List<KillBroadCast> killBroadCastList = new List<KillBroadCast>();
        for (int i = 0; i < count; i++)
        { 
				KillBroadCast killBroadCast = new KillBroadCast();
				killBroadCast.eidDeath = System.BitConverter.ToInt64(buffer, length);
				length += 8;
				killBroadCast.nameDeath = NetByteClassData.getNickName(buffer, ref length);
				
				killBroadCast.type = buffer[length];
				length++;
				if (killBroadCast.type == 1)//死亡
				{
					killBroadCast.eidAtt = System.BitConverter.ToInt64(buffer, length);
					length += 8;
					killBroadCast.nameAtt = NetByteClassData.getNickName(buffer, ref length);
				}

				killBroadCastList.Add(killBroadCast);
			}
            return killBroadCastList;
	}
	#endregion

    /// <summary>
    /// A count byte is followed by 10 bytes per buff: skill id (2) and time (8). Two buffs take 21
    /// bytes.
    /// </summary>
    public static List<Buff> getBuffsNew(ref byte[] buffer, ref int length)
    {
		List<Buff> buffList = new List<Buff> ();
		byte buff_count ; 
		buff_count = buffer[length];
		length++;
		for (byte i = 0; i < buff_count; i++)
		{
			Buff buff = new Buff();
			buff.skillId = BitConverter.ToInt16(buffer,length);
			length += 2;
			
			buff.time = BitConverter.ToInt64(buffer,length);
			length += 8;
			
			buffList.Add(buff);
		}
		return buffList;
    }
}
