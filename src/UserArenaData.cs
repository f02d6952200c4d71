/*
 * Holds one record per arena in arenaList, alongside heighFirstUnlock.
 */
using UnityEngine;

public class UserArenaData 
{
	public UserArenaOne[] arenaList;
	
	public int heighFirstUnlock;
}
