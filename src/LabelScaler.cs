using UnityEngine;

public class LabelScaler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		var height = GameConfigs.height;
		// A screen height of 500 gives scale 1; for example height 1000 gives scale 2.
		this.transform.localScale = Vector3.one * height / 500f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
