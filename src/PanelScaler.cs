using UnityEngine;

public class PanelScaler : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Scales by width only; a 1920-wide screen multiplies the current scale by 1.95.
        transform.localScale = transform.localScale * (float)GameConfigs.width / (float)1280 * 1.3f;	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
