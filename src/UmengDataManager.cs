/*
 * Tracks whole seconds elapsed since startNewGame was last called.
 */
using UnityEngine;

public class UmengDataManager: Singleton<UmengDataManager>
{
	private float currentTime;
	public void startNewGame(){
		currentTime = Time.time;
	}
	
	public int getCurrentGameTime(){
		return (int)(Time.time-currentTime);
	}
}
