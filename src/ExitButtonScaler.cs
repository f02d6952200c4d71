/*
 * Scales the object uniformly by the smaller of the width and height ratios to a 1136x640
 * reference, then offsets it from the screen's top-right corner, keeping its z values.
 */
using UnityEngine;

public class ExitButtonScaler : MonoBehaviour {

	void Start () {
		float tScaleX = GameConfigs.width / 1136f;
		float tScaleY = GameConfigs.height / 640f;
		float tMinScale = Mathf.Min(tScaleX, tScaleY);
		transform.localScale = new Vector3(tMinScale, tMinScale, transform.localScale.z);
		transform.localPosition = new Vector3(GameConfigs.width / 2 - 40 * tMinScale,GameConfigs.height/ 2 -170 *tMinScale, transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
