/*
 * Checks at startup that the build's debug and test switches hold their release values. For each
 * switch that differs it adds a line of text to a label, and it shows the label only if at least
 * one check failed. Each private field holds the value its switch is expected to have, and Start
 * compares that field with the live setting.
 */
using UnityEngine;

public class TestPackage : MonoBehaviour
{
    private GameObject Reporter;
    private bool debuggerIfLog = false;
    private bool gzlogLogTalkingData = false;
    private bool gzDebugTestTrue = false;
    public UILabel testPackage;
    private bool GzDebugTEST_CAN_CREATE_NEW_ID = false;
    private bool haveError = false;
    private bool yomobTest = false;
    private bool USE_TEST_CDN_URL = false;
    private bool GzTkUseTalkingData = true;
    
    
    // Use this for initialization
    void Awake()
    {
        // Looked up in Awake so that Start can report whether a "Reporter" object is still present
        // in the scene.
        Reporter = GameObject.Find("Reporter");
	}
	void Start()
    {
        // Compares the TalkingData key with a fixed expected string. Any other value is reported.
        if (GzTK.TK_KEY != "YOUR_TALKINGDATA_APP_KEY")
        {
            testPackage.text += "有错:王芳账号有误\n";
            haveError = true;
        }

        if (Reporter != null)
        {
            testPackage.text += "有错:reporter没删除\n";
            haveError = true;
        }

        if (debuggerIfLog!= Debugger.ifLog)
        {
            testPackage.text += "有错:debuggeriflog没关\n";
            haveError = true;
        }

        if (gzlogLogTalkingData != GzLog.LOG_TALKING_DATA)
        {
            testPackage.text += "有错:talkingdata输出开关没关\n";
            haveError = true;
        }

        if (gzDebugTestTrue != GzDebug.TEST_TRUE)
        {
            testPackage.text += "有错:gzDebugTEST_TRUE没关\n";
            haveError = true;
        }

        if (USE_TEST_CDN_URL != GzDebug.USE_TEST_CDN_URL)
        {
            testPackage.text += "有错:gzdebug.USE_TEST_CDN_URL 测试cdnURL 开关没关\n";
            haveError = true;
        }

        // This one expects TalkingData event sending to be on, unlike the log switches, which are
        // expected to be off.
        if (GzTkUseTalkingData != GzTK.USE_TALKING_DATA)
        {
            testPackage.text += "有错:gztk useTalkingdata发送事件没开\n"; 
            haveError = true;
        }

        if (GzDebugTEST_CAN_CREATE_NEW_ID != GzDebug.TEST_CAN_CREATE_NEW_ID)
        { 
            testPackage.text += "有错:GzDebugTEST_CAN_CREATE_NEW_ID没关\n"; 
            haveError = true;
        }
        if (yomobTest != YOMOB_Manager.isTest)
        {
            testPackage.text += "有错:yomob istest没关\n";
            haveError = true;
        }

        // The hot-update CDN address must match the fixed release address exactly.
        if (GzHotUpdateConst.WebUrl != "http://resource.example/downloadFile/arrow/hotupdate/arrow1.5.0/")
        {
            testPackage.text += "有错:cdn地址非正式\n";
            haveError = true;
        }

        // The label stays hidden when every check passed.
        testPackage.gameObject.SetActive(haveError);
    }
}
