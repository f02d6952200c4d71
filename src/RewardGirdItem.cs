using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 这个是 类似 对象池子的东西，在一个地方维护表格 到游戏内部逻辑必须的数据的转化
/// </summary>
public class RewardGirdItem
{
	public int propId;
	public int propNum;
	
	public RewardGirdItem()
	{
	}
	
	/// <summary>
	///　　道具ID，道具描述	ID编号的规定：
	/// 1----------金币
	/// 2----------活动积分
	/// 3----------皮肤体验卡（类型为3）
	/// 4----------皮肤体验卡（类型为4，比较稀有就是多爷爷的那个）
	/// 7-----------头像框
	/// 
	/// 8-----------宠物碎片
	/// 6-----------角色皮肤
	/// 
	/// 5-----------小牛蛋
	/// 
	/// 99----------无
	/// 
	/// </summary>
	/// <returns>The prop dic item.</returns>
	public PropDicItem GetPropDicItem()
	{
		// Null when the id is unknown; the error is logged and null is returned, so callers must
		// check.
		PropDicItem item = Singleton<PropDicDataManager>.Instance.getPropDicItemOfKey (propId);

		if (item == null)
		{
			Debugger.LogError("当前 没有 这个 PropId ========" + propId + " 的物品");
		}
		else
		{
			return item;
		}
			
		return null;
	}
	
	public List<RewardGirdItem> GetAllRewardGirdItems(string rewardStr)
	{
		List<RewardGirdItem> lst = new List<RewardGirdItem>();
		RewardGirdItem item = new RewardGirdItem();
		// Expects "id:num"; only the first entry is read, so a multi-entry string still yields one
		// item. A missing ':' throws IndexOutOfRange, a non-number throws FormatException.
		string[] itemStr = rewardStr.Split(',')[0].Split(':');
		item.propId = int.Parse(itemStr[0]);
		item.propNum = int.Parse(itemStr[1]);

		lst.Add(item);
		
		return lst;
	}
}
