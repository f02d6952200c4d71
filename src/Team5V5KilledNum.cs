/*
 * At start, scales its object by the smaller of width/1280 and height/720 and pins it top-left: x
 * is half the width left plus 63 scaled units, y is the top edge, and z is fixed at 1.
 */
using UnityEngine;

public class Team5V5KilledNum : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        float scr_width = GameConfigs.width;
        float scr_height = GameConfigs.height;

        float scale_width = scr_width / 1280;
        float scale_height = scr_height / 720;
        float scaler = Mathf.Min(scale_width, scale_height);

        transform.localScale = Vector3.one * scaler;
        transform.localPosition = new Vector3(-GameConfigs.width / 2 + 63 * scaler, GameConfigs.height / 2, 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
