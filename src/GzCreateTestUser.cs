using UnityEngine;

/// <summary>
/// Test accounts are numbered and stored in PlayerPrefs; 0 means no test account.
/// </summary>
public class GzCreateTestUser
{

	public static string EMAG_TEST_CREATE_TEST_USER = "EMAG_TEST_CREATE_TEST_USER";

	public static string testUserID = string.Empty;

	public GzCreateTestUser()
	{
	}



	//Gets the test userID of I.
	private static int getTestUserIDOfInt()
	{

		//get UserID
		int testUserID = PlayerPrefs.GetInt(EMAG_TEST_CREATE_TEST_USER, 0);

		return testUserID;
	}

	// Gets the test userID of S
	public static string getTestUserIDOfString()
	{

		string userName = string.Empty;

		int testUserID = getTestUserIDOfInt();

		// A stored 0, including the default when the key is absent, becomes an empty name.
		if(testUserID == 0)
		{
			userName = string.Empty;
		}else{
			userName = testUserID.ToString() ;
		}


		Debug.LogError("获取测试账号" + userName);


		return userName;
	}
	
	/// <summary>
	/// Sets the test userID next.
	/// </summary>
	public static void setTestUserIDNext()
	{
		
		int testUserID = getTestUserIDOfInt ();
		
		testUserID ++;
		
		// Example: stored 30000 stays 30000 after stepping forward, so the id never exceeds that
		// cap.
		if (testUserID > 30000) {
			
			testUserID = 30000;
			
		}
		
		
		PlayerPrefs.SetInt (EMAG_TEST_CREATE_TEST_USER, testUserID);
		
		Debug.LogError ("设置新的测试账号" + testUserID);
		
		
	}




	/// <summary>
	/// Set the test user I d front.
	/// </summary>
	public static void SetTestUserIDFront()
	{

		int testUserID = getTestUserIDOfInt ();
		
		testUserID --;

		// Stepping back from 0 or 1 lands on 0, which clears the test account.
		if(testUserID <= 0)
		{

			testUserID = 0;

		}
		
		PlayerPrefs.SetInt (EMAG_TEST_CREATE_TEST_USER, testUserID);

		Debug.LogError ("设置新的测试账号" + testUserID);



	}


}
