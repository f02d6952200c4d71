using System.Linq;
using UnityEngine;

public class ControlBorderPanelPos : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		float tScaleX = GameConfigs.width / 1280f;
		float tScaleY = GameConfigs.height / 720f;
		// The smaller factor keeps the 1280x720 layout inside the screen. For example, 1920x1080
		// gives 1.5 on both axes.
		float tMinScale = Mathf.Min (tScaleX, tScaleY);
		transform.localScale = Vector3.one * tMinScale;
		transform.localPosition = new Vector3 (-GameConfigs.width / 2 + 597 * tMinScale + 30, GameConfigs.height / 2 - 348*tMinScale - 10, 1);

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
