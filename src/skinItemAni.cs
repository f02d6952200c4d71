/*
 * Flips a skin card between its front and back children with a two-stage TweenScale. A click
 * squeezes x scale from 1 to 0, and the finish callback swaps the active side, moves the name
 * label and scales x back to 1.
 */
using UnityEngine;

public class skinItemAni : MonoBehaviour {

	void Start () {
        GameObject InfoButton = transform.FindChild("front").FindChild("info").gameObject;
        GameObject InfoButtonChristmas = transform.FindChild("front").FindChild("info_christmas").gameObject;
        UIEventListener.Get(gameObject).onClick = TurnItemButtonCallBack;
        UIEventListener.Get(InfoButton).onClick = TurnItemButtonCallBack;
        UIEventListener.Get(InfoButtonChristmas).onClick = TurnItemButtonCallBack1;
	}

	void Update () {

	}

    public void TurnItemButtonCallBack(GameObject obj)
    {
        // Ignores clicks while a flip is running, which is detected by x scale below 1.
        if (transform.localScale.x < 1 && transform.localScale.y > 0)
        {
            return;
        }
        // A click on the card body flips only while the back is showing, while the info button
        // flips from either side.
        if (obj.name != "info")
        {
            bool isFront = transform.FindChild("front").gameObject.activeSelf;
            if (isFront)
            {
                return;
            }
        }
        TweenScale scale = transform.GetComponent<TweenScale>();
        scale.enabled = true;
        scale.from = new Vector3(1.0f, 1.0f, 1f);
        scale.to = new Vector3(0f, 1f, 1f);

        scale.SetOnFinished(TurnAniCallBack);
        scale.ResetToBeginning();
    }

    /// <summary>
    /// Same flow as TurnItemButtonCallBack, except that info_christmas is the button allowed to
    /// flip from either side.
    /// </summary>
    public void TurnItemButtonCallBack1(GameObject obj)
    {
        if (transform.localScale.x < 1 && transform.localScale.y > 0)
        {
            return;
        }

        if (obj.name != "info_christmas")
        {
            bool isFront = transform.FindChild("front").gameObject.activeSelf;
            if (isFront)
            {
                return;
            }
        }
        TweenScale scale = transform.GetComponent<TweenScale>();
        scale.enabled = true;
        scale.from = new Vector3(1.0f, 1.0f, 1f);
        scale.to = new Vector3(0f, 1f, 1f);

        scale.SetOnFinished(TurnAniCallBack);
        scale.ResetToBeginning();

    }

    
   public void TurnAniCallBack()
   {
       // Returns early if the scale is already back at 1, so only the end of the squeeze stage
       // performs the swap.
       if (transform.localScale.x >= 1)
            {
                return;
            }
        TweenScale scale = transform.GetComponent<TweenScale>();
        scale.from = new Vector3(0f, 1f, 1f);
        scale.to = new Vector3(1f, 1f, 1f);
        scale.enabled = true;
        // Clearing onFinished stops the expand tween from calling this method again; each new
        // click re-adds it through SetOnFinished.
        scale.onFinished.Clear();
        scale.ResetToBeginning();

        bool isFront = transform.FindChild("front").gameObject.activeSelf;

        Transform tran = transform.FindChild("name");
        // After the swap, the name label sits at x = -25 while the back is showing and at 0 while
        // the front is showing.
        tran.localPosition = new Vector3(isFront ? -25 : 0, tran.localPosition.y, tran.localPosition.z);
         transform.FindChild("front").gameObject.SetActive(!isFront);
         transform.FindChild("back").gameObject.SetActive(isFront);
   }
}
