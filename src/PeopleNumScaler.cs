/*
 * At start, scales and places its object to fit a 1136×640 reference layout and pins it near the
 * top-left corner.
 */
using UnityEngine;

public class PeopleNumScaler : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        float scr_width = GameConfigs.width;
        float scr_height = GameConfigs.height;
        float scale_width = scr_width / 1136;
        float scale_height = scr_height / 640;
        // Taking the smaller ratio keeps the aspect ratio; for example, 2272×1280 gives 2, and
        // 1136×1280 gives 1.
        float scaler = Mathf.Min(scale_width, scale_height);
        transform.localScale = new Vector3(scaler, scaler, transform.localScale.z);

        // With the origin at screen centre, x is half the width to the left plus 60 scaled units,
        // and y is half the height up minus 1 scaled unit.
        transform.localPosition = new Vector3(-scr_width / 2 + 60 * scaler, scr_height / 2 - 1 * scaler, transform.localPosition.z);

    }

    // Update is called once per frame
    void Update()
    {

    }
}
