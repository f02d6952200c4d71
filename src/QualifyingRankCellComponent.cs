/*
 * Shows one row of the in-match scoreboard: the name, the kill count and an optional rank. The row
 * is coloured by the team of the entity id. A cache skips writes to labels whose value has not
 * changed.
 */
using UnityEngine;
using Qualifying;

public class QualifyingRankCellComponent : MonoBehaviour
{
	private struct Cache
	{
		public string name;
		public int killedNumber;
		public int rank;
		public long eid;
	};
	public enum Type
	{
		None = -1,
		MyTeam = 0,
		EnemyTem,
		MySelf,
	}

	[TooltipAttribute("名字")][SerializeField]private UILabel _name;
	[TooltipAttribute("杀敌数")][SerializeField]private UILabel _killedNumber;
	[TooltipAttribute("排名")][SerializeField]private UILabel _rank;

	private UnityEngine.Color BlueColor = new UnityEngine.Color(100f / 255f, 172f / 255f, 243f / 255f, 1);
	private UnityEngine.Color RedColor = new UnityEngine.Color(255f / 255f, 93f / 255f, 74f / 255f, 1);

	private Cache cache;

	/// <summary>
	/// A rank of 0 or below leaves the rank text as it is. An eid below 0 leaves the colours as
	/// they are. The panel's own-row call passes -1 so that its colours stay fixed. A first call
	/// with 0 kills keeps the label's existing text, because the default cache already holds 0.
	/// </summary>
	public void Refresh(long eid, string name, int killedNumber,int rank = -1)
	{
		// name
		if (cache.name != name)
		{
			_name.text = name;
			cache.name = name;
		}

		// rank
		if (cache.rank != rank)
		{
			if (rank > 0)
			{
				_rank.text = rank.ToString();
			}

			cache.rank = rank;
		}

		// killedNumber
		if (cache.killedNumber != killedNumber)
		{
			_killedNumber.text = killedNumber.ToString();
			cache.killedNumber = killedNumber;
		}

		// eid
		if (eid >= 0)
		{
			if (cache.eid != eid)
			{
				// Utils.isBlue picks blue for one team; every other eid gets red.
				if (Utils.isBlue(eid))
				{
					_rank.color = BlueColor;
					_killedNumber.color = BlueColor;
					_name.color = BlueColor;
				}
				else
				{
					_rank.color = RedColor;
					_killedNumber.color = RedColor;
					_name.color = RedColor;
				}
			}
		}
	}

}
