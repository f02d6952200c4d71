/*
 * Inspector toggles time an interval. runStart stamps ti.startTime with the current ticks. runEnd
 * stamps ti.endTime, then logs both raw tick values and ti.getDiffTimeStr(). Each flag clears
 * itself, so it fires once per setting.
 */
using UnityEngine;

public class testGzTime : MonoBehaviour
{
    public bool runStart = false;
    public bool runEnd = false;

    GzTimeItem ti = new GzTimeItem();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (runStart)
        {
            runStart= false;
            ti.startTime = System.DateTime.Now.Ticks;
        }

        if (runEnd)
        {
            runEnd = false;
            ti.endTime = System.DateTime.Now.Ticks;
            Debug.LogError(  ti.startTime + ":" + ti.endTime);
            Debug.LogError(ti.getDiffTimeStr());
        }
    }

}
