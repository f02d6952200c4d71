/*
 * Singleton holding a test panel object and two log-display methods.
 */
using UnityEngine;
using LitJson;

public class TestManager : Singleton<TestManager>
{
    public GameObject testPanel;

    public void showLog(string str)
    {
    }

    public void showNetLog(string str)
    {
    }

}
