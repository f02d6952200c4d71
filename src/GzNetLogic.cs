/*
 * Holds update-request flags and a send throttle in one lazily created GzNetLogic. isNeetUpdate
 * reports whether any flag is set, and clear drops all of them. LogicUpdate decides per call
 * whether to send, skipping one call in every MAX_BREAK_NUM. addNum and subNum tune that count.
 */
using UnityEngine;

/// 网络逻辑 如果 需要更新的话 就需要一个保护照片
public class GzNetLogic {

	//更新技能
	public bool updateOfSkill=false;
	public bool updateOfBaby=false;
	public bool updateOfEat=false;
	public bool updateOfStudySkill=false;
	public bool updateOfDamage=false;
	public int protectedNum=0;
	private GzNetLogic ()
	{
		MAX_BREAK_NUM = 0;
	}

	private static GzNetLogic instance = null;
	public static GzNetLogic Instance ()
	{
		if (instance == null)
		{
			instance = new GzNetLogic ();
		}
		return instance;
	}

	//设置更新技能
	public void setUpdateOfSkill()
	{
		updateOfSkill = true;
		// Only the skill and baby setters arm protectedNum, which forces the next LogicUpdate to
		// send.
		protectedNum = 1;
	}
	
	
	//设置更新技能
	public void setUpdateOfStudySkill()
	{
		updateOfStudySkill = true;
	}
	
	//设置更新吃
	public void setUpdateOfEat()
	{
		updateOfEat = true;
	}
	public void setUpdateOfDamage()
	{
		updateOfDamage = true;
	}
	public void clear()
	{
		updateOfSkill = false;
		updateOfBaby = false;
		updateOfEat = false;
		updateOfStudySkill =false;
		updateOfDamage = false;
	}

	public bool isNeetUpdate()
	{
		return updateOfSkill||updateOfBaby ||updateOfEat ||updateOfStudySkill||updateOfDamage;
	}
	//设置更新宝宝
	public void setUpdateOfBaby()
	{
		updateOfBaby = true;
		protectedNum = 1;
	}

	//由此方法决定 是不是 发送
	//这里的 号码为断个数
	public int needSend=0;
	public int MAX_BREAK_NUM =0;//断个数
	public bool LogicUpdate()
	{
		if(MAX_BREAK_NUM <=1)
		{
			return true;
		}
		//protectedNum==1或者 5 变化条件 等着下面使用 更新技能 更新点点 更新 duoImage
		if(protectedNum>0)
		{
			protectedNum--;
			return true;
		}

		// With MAX_BREAK_NUM 3, needSend runs 1, 2, 0, so successive calls return true, true,
		// false and repeat.
		needSend ++;
		if(needSend>= MAX_BREAK_NUM)
		{
			needSend = 0;
		}

		return !(needSend==0);

	}

	//断个数-1个
	public void subNum()
	{
			MAX_BREAK_NUM --;
			if(MAX_BREAK_NUM<0)
			{
				MAX_BREAK_NUM = 0;
			}
	}

	//断个数 +1个
	public void addNum()
	{
		MAX_BREAK_NUM ++;
	}

}
