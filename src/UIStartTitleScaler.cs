using UnityEngine;

/// <summary>
/// Uses a fixed width ratio, so the title never grows beyond it even on tall screens.
/// </summary>
public class UIStartTitleScaler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		float wratio = 1.6410257f;
		float hratio = GameConfigs.height / 720f;
		float min = Mathf.Min (wratio, hratio);
		transform.localScale = Vector3.one * min;
		
		UIButtonScale uiBtn = GetComponent<UIButtonScale> ();
		if (uiBtn) {
			uiBtn.hover *= min;
			uiBtn.pressed *= min;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
