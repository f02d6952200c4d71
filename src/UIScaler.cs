using UnityEngine;

/// <summary>
/// Scales to fit a 1280x720 design inside the screen while keeping the aspect ratio.
/// </summary>
public class UIScaler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		float wratio = GameConfigs.width / 1280f;
		float hratio = GameConfigs.height / 720f;
		float min = Mathf.Min (wratio, hratio);
		transform.localScale = Vector3.one * min;
		
		UIButtonScale uiBtn = GetComponent<UIButtonScale> ();
		if (uiBtn) {
			// Button hover and press scales are multiplied by the same factor so the effect stays
			// in proportion.
			uiBtn.hover *= min;
			uiBtn.pressed *= min;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
