/*
 * Scales this element by screen height relative to 720 and shifts it sideways so a 650-wide
 * container stays aligned.
 */
using UnityEngine;

public class UIScalerSetting : MonoBehaviour
{
	private float _container1Width = 650;

	// Use this for initialization
	void Start ()
	{
		float hratio = GameConfigs.height / 720f;
		transform.localScale = Vector3.one * hratio;

		// At 1920x1080, hratio is 1.5, giving 320 - (975 - 650) = -5.
		float targetX = (GameConfigs.width - 1280f) / 2.0f - (_container1Width * hratio  - _container1Width);
		transform.localPosition = new Vector3(targetX, 0,0);
		
		UIButtonScale uiBtn = GetComponent<UIButtonScale> ();
		if (uiBtn) {
			uiBtn.hover *= hratio;
			uiBtn.pressed *= hratio;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
