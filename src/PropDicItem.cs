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
}
