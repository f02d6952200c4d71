/*
 * Draws the in-match scoreboard from NetDataCache's red and blue score lists. Refresh sums each
 * team's kills and stores the player's team totals, score list and own kills in TempNetData. It
 * then passes the totals, the win target and the combined list to the private overload. That
 * overload sorts the list, fills every cell but the last with the top entries, and uses the last
 * cell for the player's own rank.
 */
using System.Collections.Generic;
using Qualifying;
using UnityEngine;

public class QualifyingRankPanelComponent : MonoBehaviour
{
	private struct Cache
	{
		public int myNumer;
		public int ememyNumber;
		public int count;
	}

	[TooltipAttribute("我方杀敌数")][SerializeField] private UILabel _myNumer;
	[TooltipAttribute("敌方杀敌数")][SerializeField] private UILabel _ememyNumber;
	[TooltipAttribute("总数")][SerializeField] private UILabel _count;
	[TooltipAttribute("玩家Icon List")][SerializeField] private List<QualifyingRankCellComponent> _rankCellList;

	private Cache _cache;

	private ScoreData _onlineMe = new ScoreData();

	private bool isHeteromorphism;
	/// <summary>
	/// On devices for which isHeteromorphism is true, it moves two named child nodes. The paths
	/// Anchor1/rank6 and Anchor2/teamkilling5V5_bg must exist.
	/// </summary>
	private void Start()
	{
		isHeteromorphism = Singleton<AndroidNativeUtils>.Instance.isHeteromorphism();
		if(isHeteromorphism)
		{
			GameObject tempRank6 =  gameObject.transform.FindChild("Anchor1").gameObject.transform.FindChild("rank6").gameObject;
			GameObject tempTeamKilling5V5_bg = gameObject.transform.FindChild("Anchor2").gameObject.transform.FindChild("teamkilling5V5_bg").gameObject;
			tempRank6.transform.localPosition = new Vector3(-40f,0f);
			tempTeamKilling5V5_bg.transform.localPosition = new Vector3(40f,-5f);
		}
	}

	public ScoreData MeItem
	{
		get
		{
			return _onlineMe;
		}
	}

	/// <summary>
	/// Does nothing unless the two lists together hold exactly twice QualifyingConfig.TeamNumber
	/// entries, which means both teams are complete.
	/// </summary>
	public void Refresh()
	{
		List<ScoreData> redList = Singleton<NetDataCache>.Instance.getRank5V5RedList();
		List<ScoreData> blueList = Singleton<NetDataCache>.Instance.getRank5V5BlueList();
		if (redList.Count + blueList.Count != QualifyingConfig.TeamNumber * 2)
		{
			return;
		}

		int blueKills = 0;
		int redKills = 0;

		for (int i = 0; i < redList.Count; i++)
		{
			ScoreData item = redList[i];
			redKills += item.killed;
		}

		for (int i = 0; i < blueList.Count; i++)
		{
			ScoreData item = blueList[i];
			blueKills += item.killed;
		}

		// The player's side is chosen by whether the local entity id is red. The other side is the
		// enemy.
		if (Utils.isRed(Singleton<TempNetData>.Instance.entityId))
		{
			Singleton<TempNetData>.Instance.myAllKills = redKills;
			Singleton<TempNetData>.Instance.enemyAllKills = blueKills;
			Singleton<TempNetData>.Instance.myScoreData = redList;

		}
		else
		{
			Singleton<TempNetData>.Instance.myAllKills = blueKills;
			Singleton<TempNetData>.Instance.enemyAllKills = redKills;
			Singleton<TempNetData>.Instance.myScoreData = blueList;
		}
		
		// If the local entity is not in its team list, myKill keeps its old value.
		for (int i = 0; i < Singleton<TempNetData>.Instance.myScoreData.Count; i++)
		{
			ScoreData item = Singleton<TempNetData>.Instance.myScoreData[i];
			if (item.eid == Singleton<TempNetData>.Instance.entityId)
			{
				Singleton<TempNetData>.Instance.myKill = item.killed;
			}
		}

		// Works on a fresh list so the sort does not reorder the cached red and blue lists.
		List<ScoreData> allList = new List<ScoreData>(redList);
		allList.AddRange(blueList);
		Refresh(Singleton<TempNetData>.Instance.myAllKills, Singleton<TempNetData>.Instance.enemyAllKills, Singleton<QualifyingDataManager>.Instance.WinKilledNumber, allList);

	}

	private void Refresh(int myNumer, int ememyNumber, int count, List<ScoreData> allList)
	{
		// myNumer
		if (_cache.myNumer != myNumer)
		{
			_myNumer.text = myNumer.ToString();
			_cache.myNumer = myNumer;
		}

		// ememyNumber
		if (_cache.ememyNumber != ememyNumber)
		{
			_ememyNumber.text = ememyNumber.ToString();
			_cache.ememyNumber = ememyNumber;
		}

		// count
		if (_cache.count != count)
		{
			_count.text = count.ToString();
			_cache.count = count;
		}

		// Sorts by kills, highest first, and breaks ties by the larger eid first. For example,
		// (kills 5, eid 7), (5, 4) and (3, 2) come out in that order.
		allList.Sort(CompareDinosByLength);

		// The last cell is held back for the player's own row. If entries run out first, the
		// remaining cells keep their old content.
		for (int i = 0; i < _rankCellList.Count - 1; ++i)
		{
			if (i >= allList.Count)
			{
				break;
			}

			QualifyingRankCellComponent rankCell = _rankCellList[i];
			ScoreData item = allList[i];
			rankCell.Refresh(item.eid, item.name, item.killed);
		}

		for (int i = 0; i < allList.Count; i++)
		{
			ScoreData item = allList[i];
			if (item.eid == Singleton<TempNetData>.Instance.entityId)
			{
				// The rank is the 1-based position in the sorted list.
				_rankCellList[_rankCellList.Count - 1].Refresh(-1, item.name, item.killed, i + 1);
				break;
			}
		}
	}

	public void removeView()
	{
		GameObject.Destroy(gameObject);
	}

	private static int CompareDinosByLength(ScoreData x, ScoreData y)
	{
		if (y.killed == x.killed)
		{
			return y.eid.CompareTo(x.eid);
		}
		else
		{
			return y.killed.CompareTo(x.killed);
		}
	}

}
