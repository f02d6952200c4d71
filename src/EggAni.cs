using UnityEngine;

public class EggAni : MonoBehaviour
{
    public Animator ani;

    public bool isEnd;

    public ViewEggActivityPanel panel;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // Layer 0 is checked. The isEnd latch makes EndAniLogic fire once per entry into the end
        // state, and it re-arms after the animator leaves that state.
        if (ani.GetCurrentAnimatorStateInfo(0).IsName("end")) {
            if (!isEnd) {
                isEnd = true;
                panel.EndAniLogic();
            }
        } else {

            isEnd = false;
        }
    }
}
