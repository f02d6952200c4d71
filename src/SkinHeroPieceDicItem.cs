/// <summary>
/// One piece table row: a skin id, its piece id and the piece count.
/// </summary>
public class SkinHeroPieceDicItem
{
		public int skinId = 0;
		public int pieceId=0;
		public int pieceNum=0;
	
	public SkinHeroPieceDicItem ()
	{
	}
}
