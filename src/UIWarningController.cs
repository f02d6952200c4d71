using UnityEngine;

public class UIWarningController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The listener is removed in OnDestroy, so once this object is destroyed the dispatcher
        // holds no reference to it.
        EventDispatcher.instance.AddEventListener(EventNameList.eEventUIWarningEnd, onCallBack);
	}

    void onCallBack(object data)
    {
        Destroy(gameObject);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        EventDispatcher.instance.RemoveEventListener(EventNameList.eEventUIWarningEnd, onCallBack);
    }
}
