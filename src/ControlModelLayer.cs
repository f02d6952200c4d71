using UnityEngine;

public class ControlModelLayer : MonoBehaviour {

	public bool isSet = false;
	public int LayerNums = 3300;
	// Use this for initialization
	void Start () {
		// This sets the render queue on the shared material, so every renderer using that material
		// is affected too.
		gameObject.GetComponent<Renderer> ().sharedMaterial.renderQueue = LayerNums;
	}
	
	// Update is called once per frame
	void Update () {
		if (isSet) {
			isSet = false;
		
		}
	}
}
