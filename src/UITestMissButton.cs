/*
 * Each click toggles another object's visibility and swaps the label between two fixed texts to
 * match. The whole component deactivates itself at Start unless Debugger.ifShowSkill is set.
 */
using UnityEngine;

public class UITestMissButton : MonoBehaviour {

    [SerializeField]
    UIButton button;

    [SerializeField]
    UILabel label;

    [SerializeField]
    GameObject input;

	// Use this for initialization
	void Start () {
        if (!Debugger.ifShowSkill)
        {
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void buttoncallback()
    {
        if (input.activeSelf)
        {
            input.SetActive(false);
            label.text = "显示";
        }
        else
        {
            input.SetActive(true);
            label.text = "隐藏";
        }
    }
}
