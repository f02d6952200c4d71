using UnityEngine;

public class RadialDestroy : MonoBehaviour {

    public ESkillType type;
    public float destroyTime = 3f;
    public string path = "";
	// Use this for initialization
	void Start () {
        // Destroys this object destroyTime seconds after Start. "des" is looked up by name.
        Invoke("des", destroyTime);
	}

    private void des()
    {
        Destroy(gameObject);
    }


    // Update is called once per frame
    void Update()
    {
	
	}
}
