/*
 * Per-arena user statistics, with scores, kills and HP kept separately for online and offline
 * play, plus an unlock flag and a game count.
 */
using UnityEngine;

public class UserArenaOne 
{
	public bool unlock = false;
	
	public int maxonlineScore = 0;
	
	public int maxofflineScore = 0;
	
	public int killonline = 0;
	
	public int killoffline = 0;
	
	public  int killonlineover = 0;
	
	public  int killofflineover = 0;
	
	public  int maxHPonline = 0;
	
	public  int maxHPoffline = 0;
	
	public  int gameNumber = 0;
}
