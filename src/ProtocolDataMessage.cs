using UnityEngine;

/// <summary>
/// Tick printFlag in the Inspector to dump the summary once.
/// </summary>
public class ProtocolDataMessage : MonoBehaviour {


    public bool printFlag = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (printFlag)
        {
            printFlag = false;
            ProtocolDataManage.printMessage();
        }
	}
}
