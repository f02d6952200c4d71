public class PropDicItem
{
	public int propId;
	public string propSprite;
	public string propName;
	public int propTagType;
	public int propType;
	public int vaid;
	public int quality;
	
		public PropDicItem ()
	{
	}
		//判断是否扭蛋币
		public bool isEggCoin ()
	{
		// Ids 500 to 502 are the gacha coins.
		return propId == 500 || propId == 501 || propId == 502;
	}

		/// <summary>
		/// Quality 1 shows as 3, quality 2 as 2, and any other value as 1.
		/// </summary>
		public int  getShowEggColor ()
	{
		if (quality == 1)
						return 3;
		if (quality == 2)
			return 2;
		return  1;
	}

	/// <summary>
	/// Values of propType (道具类型) that callers test by name.
	/// </summary>
	public enum PropType
	{
		PROP_CHIP = 4,		//碎片
		PROP_HERO_SKIN = 6,	//英雄皮肤
		PropType_SkinHeroPiece = 4,	//英雄碎片
		PropType_Border = 5,	//头像框
		PropType_Skin = 6,	//皮肤
		PropType_Local = 99,	//未知道具 (PropDicDataManager's type for unknown ids)
	}
}
