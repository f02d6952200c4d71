/*
 * At start, uniformly scales its object by the smaller of width/1280 and height/720, so it fits a
 * 1280×720 layout without distortion; z scale is kept.
 */
using UnityEngine;

public class RankScaler : MonoBehaviour
{
    void Start()
    {

        float scr_width = GameConfigs.width;
        float scr_height = GameConfigs.height;

        float scale_width = scr_width / 1280;
        float scale_height = scr_height / 720;
        float scaler = Mathf.Min(scale_width, scale_height);
        transform.localScale = new Vector3(scaler, scaler, transform.localScale.z);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
