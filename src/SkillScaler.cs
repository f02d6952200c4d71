/*
 * Lays out skill buttons in a row at start: the scale is width/1280×1.3, and each index shifts x
 * by 150 scaled units, so width 1280 puts index 2 at x=390.
 */
using UnityEngine;

public class SkillScaler : MonoBehaviour {

    public int index = 0;
    // Use this for initialization
    void Start()
    {

        float scaler = ((float)GameConfigs.width / (float)1280)*1.3f;
        float x = (float)index * 150 * scaler;
        transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
        transform.localScale = new Vector3(scaler, scaler, scaler);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnClick()
    {

    }
}
