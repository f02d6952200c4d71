/*
 * Collects send and receive statistics for the network layer in one lazily created GzNetData.
 * Callers record each outgoing GzNetDataSystem with putSystem, with real sends and discards in
 * separate lists. Incoming data goes through the put* receive methods and the receiveN counters.
 * setStart and setEnd bracket the period, and getMessage turns the counts into totals and
 * per-second rates. clearStart empties every list and counter for a new run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Plain counters that clear zeroes and getMessage formats; nothing here updates them.
/// </summary>
public class GzNetBattleData {
	public int heroCount=0;//英雄数 一直 不相加了
	public int pointCount=0;//角色数 4帧改变

	public int spikesCount=0;//地刺126
	public int circularCount=0;//圆锯 125
	public int toxicCount=0;
	public int protocol_data_len;//总的协议长度
	public GzNetBattleData()
	{
		
	}

	public void clear()
	{
		protocol_data_len=0;
		heroCount=0 ;//英雄数 一直 不相加了
		pointCount=0;//角色数 4帧改变


		spikesCount=0;//地刺126
		circularCount=0;//圆锯 125
		toxicCount=0;//剧毒
		protocol_data_len=0;
}

	public string getMessage()
	{
		return "英雄数: "+heroCount+" 点点数: "+pointCount+"  尖刺: "+spikesCount+" 圆锯: "+circularCount+" 毒: "+toxicCount+" 协议长度 "+protocol_data_len;
	}
}

//GzNetData
//链接 三项 链接时间 发包包括无效包的 真实发送的 丢弃的总量和时间段
//再生成一个 实时连接 计算当前 链接情况
public class GzNetData{
	public long startTime;//开始时间
	public long endTime;//结束时间
	public int  frontSec;//上一次 历史 秒
	public bool isStart;//是否开始
	public   List<GzNetDataSystem> allSystem=new List<GzNetDataSystem>();//所有发送的消息 包括无效的
	public   List<GzNetDataSystem> allEffectiveSystem=new List<GzNetDataSystem>();//所有真实的消息
	public   List<GzNetDataSystem> allTrueSendSystem=new List<GzNetDataSystem>();//所有的真正发送的包
	public   List<GzNetDataSystem> allDiscard=new List<GzNetDataSystem>();
	public GzNetBattleData battleData=new GzNetBattleData();

	//以下是接收的数据
	public   List<GzNetDataItem> allReceiveSystem= new List<GzNetDataItem>();//接收的数据 最终完成的数据
	public   List<GzNetDataItem> allReceiveSystemFirstLogic= new List<GzNetDataItem>();//接收的第一步逻辑 协议的逻辑
	public   List<GzNetDataItem> allReceiveSystemSecondLogic= new List<GzNetDataItem>();//接收的第二步逻辑 ExecEvent 的逻辑
	public   List<GzNetDataItem> allReceiveDiscard=new List<GzNetDataItem>();//接收的丢弃数据
	public int receive2Count=0;
	public int receive3Count=0;
	public int receive4Count=0;
	public int receive5Count=0;
	public int receiveOtherCount=0;

	public GzNetData(){

	}
	private static GzNetData instance = null;

	public static GzNetData getInstance()
	{
		// The instance is created on first call and shared by every caller afterwards.
		if (instance == null)
		{
			instance = new GzNetData();
		}
		return instance;
	}
	//开始
	public void setStart()
	{
		// Repeat calls are ignored, so startTime keeps the first start until clearStart.
		if(isStart)
		{
			return;
		}
		startTime = DateTime.Now.Ticks;
		isStart = true;
	}


	//设置清除start
	public void clearStart()
	{
		// clearStart leaves startTime, endTime, frontSec and battleData untouched.
		isStart =false;
		allTrueSendSystem.Clear();//所有的真正发送的包
		allSystem.Clear();//所有发送的消息 包括无效的
		allEffectiveSystem.Clear();//所有真实的消息
		allDiscard.Clear();//所有丢弃
		
		allReceiveSystem.Clear();//接收的数据 最终完成的数据
		allReceiveSystemFirstLogic.Clear();//接收的第一步 协议逻辑
		allReceiveSystemSecondLogic.Clear();//接收的第二步 ExecEvent 的逻辑
		allReceiveDiscard.Clear();//接收的丢弃数据

		receive2Count=0;
		receive3Count=0;
		receive4Count=0;
		receive5Count=0;
		receiveOtherCount=0;
	}
	//结束
	public void setEnd()
	{
		endTime = DateTime.Now.Ticks;
	}

	//获取总的时间
	public float getAllTime()
	{
		// Ticks are 100 ns, so dividing by 10,000,000 gives seconds. The division is on longs, so
		// the fraction is dropped before conversion; for example, 25,000,000 ticks (2.5 s) yields
		// 2.
		return (endTime-startTime)/1000/10000;
	}


	public int getAllTimeOfInt()
	{
		return (int)getAllTime();
	}

	//获取发送总的次数
	public int getAllSendCount()
	{
		return  allSystem.Count;
	}

	//获取接收总的次数
	public int getAllReceiveCount()
	{
		return  allReceiveSystem.Count;
	}

	//获取接收总的第一步逻辑
	public int getAllReceiveSystemFirstLogic()
	{
		return  allReceiveSystemFirstLogic.Count;
	}

	//压入协议 处理逻辑 无东西
	public void putAllReceiveSystemFirstLogic()
	{
		GzNetDataItem item = new GzNetDataItem();
		allReceiveSystemFirstLogic.Add(item);
	}

	//压入执行event的逻辑 无东西
	public void putAllReceiveSystemSecondLogic()
	{
		allReceiveSystemSecondLogic.Add( new GzNetDataItem());
	}
	
	//增加 一个丢包的数据
	public void putAllReceiveDiscard()
	{
		allReceiveDiscard.Add(new GzNetDataItem());
	}
	
	public void putReceiveSystem( byte[] arrayData)
	{
		GzNetDataItem item =new GzNetDataItem();
		item.arrayData = arrayData;
		allReceiveSystem.Add(item);
	}


	public string getMessage()
	{
		StringBuffer buffer = new StringBuffer();
		buffer.append("共经过时间"+getAllTime()+"秒");
		buffer.append(" 执行发送次数"+getAllSendCount()+"次");
		buffer.append(" 发送"+ getAllEffectiveCount()+"条有效");

		// The int count is divided as a float. An elapsed time of 0 s, which is anything under a
		// second, gives Infinity or NaN.
		float f = getAllEffectiveCount()/getAllTime();
		f = (float)Math.Round(f,2);
		buffer.append("平均每秒应发"+f+"个");
		buffer.append("真实发送"+getAllTrueSendCount()+"条");
		// Unlike the effective and receive rates, this rate and the discard rate are not rounded.
		f = getAllTrueSendCount()/getAllTime();
		buffer.append("平均每秒真发"+f+"个");
		buffer.append("真实丢失"+getAllDiscardCount()+"条");
		f = getAllDiscardCount()/getAllTime();
		buffer.append("平均每秒丢"+f+"个");
		buffer.append();


		//接收
		buffer.append("接收逻辑为"+allReceiveSystemFirstLogic.Count+"次");
		buffer.append("接收第二步为"+allReceiveSystemSecondLogic.Count+"次");
		buffer.append("不接收的次数"+allReceiveDiscard.Count+"次");
		buffer.append("实际接收"+getAllReceiveCount());
		f = getAllReceiveCount()/getAllTime();
		f = (float)Math.Round(f,2);
		buffer.append("平均每秒接收"+f+"个");
		buffer.append("同时接收2条的为"+receive2Count);
		buffer.append("同时接收3条的为"+receive3Count);
		buffer.append("同时接收4条的为"+receive4Count);
		buffer.append("同时接收5条的为"+receive5Count);
		buffer.append("同时接收多条的为"+receiveOtherCount);
		return buffer.getMessage();
	}



	//压入系统消息
	public void putSystem(GzNetDataSystem  system)
	{
		allSystem.Add( system);
		// Every call counts as a send, but only systems carrying at least one item also count as
		// effective.
		if(system.list.Count>0)
		{
			allEffectiveSystem.Add(system);
		}
	}

	//压入真发
	public void putSystemOfTrueSend(GzNetDataSystem system)
	{
		allTrueSendSystem.Add( system);
	}

	public int getAllEffectiveCount()
	{
		return  allEffectiveSystem.Count;
	}

	public int getAllTrueSendCount()
	{
		return  allTrueSendSystem.Count;
	}

	public void putSystemOfDiscard(GzNetDataSystem system)
	{
		allDiscard.Add(system);
	}

	public int getAllDiscardCount()
	{
		return allDiscard.Count;
	}
	public void update()
	{
		// This only records the elapsed whole second in frontSec; nothing else reacts to it.
		if(getAllTimeOfInt() == frontSec)
		{
			return;
		}
		frontSec =getAllTimeOfInt();
	}
}


//GzNetDataItem
public class GzNetDataItem
{
	public string str=string.Empty;
	/// <summary>
	/// An empty array by default; putReceiveSystem replaces it with the received bytes.
	/// </summary>
	public byte[] arrayData=new byte[0];
	public GzNetDataItem()
	{

	}
}

//系统消息包
public class GzNetDataSystem{
	public   List<GzNetDataItem> list= new List<GzNetDataItem>();
	public string systemType=string.Empty;
	/// <summary>
	/// This is not changed by addString, so it can differ from list.Count in printMessage.
	/// </summary>
	public int dataCount=0;
	public GzNetDataSystem( string systemType)
	{
		this.systemType = systemType;
	}

	public void addString( string str)
	{
		
		GzNetDataItem item = new GzNetDataItem();
		item.str = str;
		list.Add( item);

	}
	
	public void printMessage()
	{
		StringBuffer buffer = new StringBuffer();
		buffer.append( systemType);
		buffer.append( "共有"+dataCount+"个消息");
		buffer.append( "实发"+list.Count+"个消息");
		for( int i=0;i<list.Count;i++)
		{
			buffer.append( "第"+i+"个是"+list[i].str);
		}
		
		// Only systems that carry items are logged.
		if(list.Count>0)
		{
			Debug.LogError( buffer.getMessage());
		}
	}
}
