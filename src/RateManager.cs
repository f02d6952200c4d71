/*
 * Opens the app's store page: getUrl returns a fixed URL, and OpenUrl hands it to the platform.
 */
using UnityEngine;

public class RateManager 
{
    public static string getUrl()
    {
        string url = "https://play.google.com/store/apps/details?id=com.renmeza.arrowio";
        return url;
    }

    public static void OpenUrl()
    {
        
        Application.OpenURL(getUrl());
    }
}
