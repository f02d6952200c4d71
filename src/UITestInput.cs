/*
 * A text box that is deactivated at Start unless Debugger.ifShowSkill is set; its button parses
 * the typed integer and passes it to the skill controller's switchSkillType.
 */
using UnityEngine;

public class UITestInput : MonoBehaviour {

    [SerializeField]
    UIInput input;

    // Use this for initialization
    void Start () {
        if(!Debugger.ifShowSkill){
            gameObject.SetActive(false);
        }

        input.characterLimit = 40;
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void buttoncallback()
    {
        if (Singleton<GameValues>.Instance.m_skillController != null)
        {
            string inputValue = input.value;
            int index = -1;
            if(int.TryParse(inputValue,out index))
            {
                Singleton<GameValues>.Instance.m_skillController.switchSkillType(index);
            }
            // The box is cleared even when parsing fails, but is left untouched when no skill
            // controller exists.
            input.value = string.Empty;
        }
    }
}
