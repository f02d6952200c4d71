/*
 * Shows a tip that starts fading after one second, fades over one second, and then removes itself
 * from TipsManager and destroys its object. Once OnUpdatePos is called, the tip also drifts upward
 * and its fade follows an eased curve with extra keys.
 */
using UnityEngine;
using System.Collections;


public class Tips1DestroyBehaviour :MonoBehaviour
{
		private TweenAlpha tweenAlpha;
		private bool isFaded = false;
		private bool canMove =false;
		private Vector3 startPos;
		private Transform mTransform;
		// Use this for initialization
		void Start ()
		{
				startPos = transform.localPosition;
				mTransform = transform;
				StartCoroutine (NormalBehaviour ());
		}

		public void OnFadeOut ()
		{
				if (!isFaded) {
						isFaded = true;
						tweenAlpha = gameObject.AddComponent<TweenAlpha> ();
						tweenAlpha.from = 1.0f;
						tweenAlpha.to = 0.0f;
						tweenAlpha.delay = 0.0f;
						tweenAlpha.duration = 1.0f;
						if(canMove){
						tweenAlpha.animationCurve = AnimationCurve.EaseInOut(0,0,1,1);
						tweenAlpha.animationCurve.AddKey(0.2f,0.2f);
						tweenAlpha.animationCurve.AddKey(0.5f,0.3f);
						}
						tweenAlpha.PlayForward ();
						EventDelegate.Add (tweenAlpha.onFinished, OnFinish);
					
				} else {
						Invoke ("OnFinish", 1.0f);
				}
		}
		private void OnFinish ()
		{
				Singleton<TipsManager>.Instance.Remove (this);
				Object.Destroy (this.gameObject);
		}
		void Update ()
		{
			if(canMove){
			// The first 40 units above the start position are climbed at 80 units per second, and
			// anything higher at 40.
			if(mTransform.localPosition.y<=startPos.y+1.6f*25){
					this.transform.localPosition += Vector3.up * Time.deltaTime*1.6f*50;
			}else{
				this.transform.localPosition += Vector3.up * Time.deltaTime*1.6f*25;
			}
			}
			
		}

		private IEnumerator NormalBehaviour ()
		{
				yield return new WaitForSeconds (1.0f);
				OnFadeOut ();
		}

		public void OnUpdatePos ()
		{
				canMove = true;
		}
}
