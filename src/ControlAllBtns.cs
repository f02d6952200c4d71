/*
 * Drives a collapsible button bar made of a horizontal row (wbtns) and a vertical column (hbtns).
 * Clicking shirnkBtn flips isOpen, swaps the button sprite and adds TweenScale components. These
 * scale the row along x and the column on both axes. The button's collider stays disabled until
 * the row tween finishes and RemoveTweenLogic re-enables it and destroys both tweens. Every half
 * second Update repacks the active buttons so inactive ones leave no gap.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlAllBtns : MonoBehaviour {
		public GameObject wbtns;
		public GameObject hbtns;
		public GameObject shirnkBtn;
	public List<GameObject> wButtons;
	public List<GameObject> hButtons;
		/// <summary>
		/// Accumulates frame time so the relayout runs about every 0.5 seconds rather than every
		/// frame.
		/// </summary>
		private float refreshBtnTimer;
		/// <summary>
		/// True means the next click expands the bars (scale 0 to 1); each click flips it.
		/// </summary>
		private bool isOpen = true;
		// Use this for initialization
		void Start () {
				InitUI ();
		}

		private void InitUI(){
		UIEventListener.Get (shirnkBtn).onClick = ClickOpenBtnLogic;
		}



		/// <summary>
		/// Called by name through the EventDelegate on the row tween's onFinished, so renaming it
		/// breaks that callback. Removing the tweens lets the next click add fresh ones.
		/// </summary>
		public void RemoveTweenLogic(){
				shirnkBtn.GetComponent<BoxCollider> ().enabled = true;
				Destroy (wbtns.GetComponent<TweenScale> ());
		Destroy (hbtns.GetComponent<TweenScale> ());
		}
		// Update is called once per frame
		void Update () {
			refreshBtnTimer += Time.deltaTime;
		// Relayout needs at least two row buttons; the timer is only reset inside this block, so
		// it keeps growing otherwise.
		if (wButtons != null && wButtons.Count >= 2 && refreshBtnTimer > 0.5f) {
			int nums = 0;
			for (int i = 0; i < wButtons.Count; i++) {
				if(!wButtons[i].activeSelf){
					continue;
				}
					// Active row buttons are packed leftward: x -80, -160, -240 and so on at y
					// -30; inactive ones are skipped without using a slot.
					wButtons [i].transform.localPosition = new Vector3 (-80, -30, 0) + new Vector3 (-80,0,0)*nums; 
				nums ++;
			}
			int hNums = 0;
			for (int i = 0; i < hButtons.Count; i++) {
				if(!hButtons[i].activeSelf){
					continue;
				}
				// Active column buttons are packed downward at y -70, -150, -230 and so on.
				hButtons [i].transform.localPosition = new Vector3 (0, -70, 0) + new Vector3 (0,-80,0)*hNums; 
				hNums ++;
			}
			refreshBtnTimer = 0;
		
		}
		}
		private void ClickOpenBtnLogic(GameObject go){
			// Disabled so the button cannot be clicked again while a tween runs; RemoveTweenLogic
			// turns it back on.
			go.GetComponent<BoxCollider> ().enabled = false;
		
				if (isOpen) {
						isOpen = false;
						go.GetComponent<UISprite> ().spriteName = "SmallBtn";
						// Only the row tween (0.2 s) gets the finishing callback; the column tween
						// is shorter (0.1 s), so it is done before both are destroyed.
						wbtns.AddComponent<TweenScale> ();
						wbtns.GetComponent<TweenScale> ().from = new Vector3 (0, 1, 1);
						wbtns.GetComponent<TweenScale> ().to = new Vector3 (1, 1, 1);
						wbtns.GetComponent<TweenScale> ().duration = 0.2f;
						wbtns.GetComponent<TweenScale> ().onFinished.Clear ();
						wbtns.GetComponent<TweenScale> ().onFinished.Add(new EventDelegate(this,"RemoveTweenLogic"));
			
			hbtns.AddComponent<TweenScale> ();
			hbtns.GetComponent<TweenScale> ().from = new Vector3 (0, 0, 1);
			hbtns.GetComponent<TweenScale> ().to = new Vector3 (1, 1, 1);
			hbtns.GetComponent<TweenScale> ().duration = 0.1f;
			hbtns.GetComponent<TweenScale> ().onFinished.Clear ();
				} else {
						isOpen = true;
					go.GetComponent<UISprite> ().spriteName = "OpenBtn";
						wbtns.AddComponent<TweenScale> ();
						// Collapse shrinks the row to zero width and the column to zero on both x
						// and y.
						wbtns.GetComponent<TweenScale> ().from = new Vector3 (1, 1, 1);
						wbtns.GetComponent<TweenScale> ().to = new Vector3 (0, 1, 1);
						wbtns.GetComponent<TweenScale> ().duration = 0.2f;
						wbtns.GetComponent<TweenScale> ().onFinished.Clear ();
						wbtns.GetComponent<TweenScale> ().onFinished.Add(new EventDelegate(this,"RemoveTweenLogic"));
			
			hbtns.AddComponent<TweenScale> ();
			hbtns.GetComponent<TweenScale> ().from = new Vector3 (1, 1, 1);
			hbtns.GetComponent<TweenScale> ().to = new Vector3 (0, 0, 1);
			hbtns.GetComponent<TweenScale> ().duration = 0.1f;
			hbtns.GetComponent<TweenScale> ().onFinished.Clear ();
				}
		}
}
