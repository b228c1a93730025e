/*
 * Drags a dryer over bubble sprites. Each drag frame spent over a visible bubble fades that bubble
 * and grows a progress bar. When the first four bubbles are nearly transparent, onComplete resets
 * the bar and sends the dryer home. onDone then releases the next buttons. One second later,
 * DestroyObj shows the towel and removes the dryer. isCollide and isDrag are set together on
 * completion, so after that every press, release and drag is ignored.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragDryer : MonoBehaviour
{
	public GameObject BubblesEffect;
	public GameObject Pointer;
	private Vector3 screenPoint;
	private Vector3 offset, mypos;
	public GameObject DryerAfterPick;
	public GameObject ToolParticle;
	public GameObject ProgressBar;
	public GameObject Btn1;
	public GameObject Buttons1;
	public GameObject Buttons2;
	bool isDrag;
	public GameObject Towel;
	private bool isCollide;


	void OnMouseDown ()
	{
		// isCollide turns true only on completion, so pressing a finished dryer does nothing.
		if (!isCollide) {
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
			ProgressBar.SetActive (true);
			DryerAfterPick.SetActive (true);
			Btn1.GetComponent<ScaleTo> ().enabled = false;
			Btn1.transform.localScale = new Vector3 (1, 1, 1);
		}
	}

	void OnMouseUp ()
	{
		if (!isCollide) {
			DryerAfterPick.SetActive (false);
			GetComponent<AudioSource> ().enabled = false;
			// On release the dryer slides back to its rest spot at (2.8, -5.58) over 0.3 s and
			// stops its sound.
			iTween.MoveTo (gameObject, iTween.Hash ("x", 2.8f, "y", -5.58f, "time", 0.3f));
			Pointer.SetActive (false);
			Btn1.GetComponent<ScaleTo> ().enabled = true;
		}
	}


	void OnMouseDrag ()
	{
		if (isDrag) {
		
			return;
		}
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;

		transform.position = curPosition;
	


		// Only bubbles still above alpha 0.03 can be dried. For a bubble starting at alpha 1,
		// losing 0.01 per frame, that takes roughly 97 overlapping drag frames.
		for (int i = 0; i < BubblesEffect.transform.childCount; i++) {
		
		
			if (BubblesEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0.03) {

			
				if (DryerAfterPick.GetComponent<BoxCollider> ().bounds.Intersects (BubblesEffect.transform.GetChild (i).GetComponent<BoxCollider> ().bounds)) {
					// Each overlapping frame adds 0.0025 to the bar's height, so filling it from 0
					// to 1 takes 400 such frames. The check stops it growing past 1.
					if (ProgressBar.transform.GetChild (0).transform.localScale.y < 1) {
						ProgressBar.transform.GetChild (0).transform.localScale =
							new Vector3 (1, ProgressBar.transform.GetChild (0).transform.localScale.y + 0.0025f, 1);
					}

					

					Pointer.SetActive (false);

					if (BubblesEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a > 0) {
						BubblesEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, BubblesEffect.transform.GetChild (i).GetComponent<tk2dSprite> ().color.a - 0.01f);
					} 
				
				
				} 
			
			} 


		}


		// Completion looks only at children 0 to 3, so BubblesEffect needs at least four children.
		// Any further children don't affect when drying ends.
		if (BubblesEffect.transform.GetChild (0).GetComponent<tk2dSprite> ().color.a < 0.04) {
		
			if (BubblesEffect.transform.GetChild (1).GetComponent<tk2dSprite> ().color.a < 0.04) {

				if (BubblesEffect.transform.GetChild (2).GetComponent<tk2dSprite> ().color.a < 0.04) {

					if (BubblesEffect.transform.GetChild (3).GetComponent<tk2dSprite> ().color.a < 0.04) {

						isCollide = true;
						isDrag = true;
						onComplete ();

					} 

				} 

			}
		}


	}

	void onComplete ()
	{
		// Resets the bar's height to zero so it starts empty if it is shown again.
		ProgressBar.transform.GetChild (0).transform.localScale = new Vector3 (1, 0, 1);
		ProgressBar.SetActive (false);
		BubblesEffect.SetActive (false);
		GetComponent<AudioSource> ().enabled = false;
		// Turning the particle off and then on again restarts its effect.
		ToolParticle.SetActive (false);
		ToolParticle.SetActive (true);
		iTween.MoveTo (gameObject, iTween.Hash ("x", 2.8f, "y", -5.58f, "time", 0.3f));
		onDone ();
	}

	public void onDone ()
	{
		DryerAfterPick.SetActive (false);
		gameObject.transform.GetChild(0).gameObject.SetActive (false);
		Buttons1.transform.GetChild(0).GetComponent<moveToNew>().enabled = true;
		Buttons1.transform.GetChild(1).GetComponent<moveToNew>().enabled = true;
		Buttons2.SetActive (true);
		// The one-second delay lets the buttons start moving before the towel appears and the
		// dryer is destroyed.
		Invoke ("DestroyObj", 1);

	}

	public void DestroyObj ()
	{
		Towel.SetActive (true);
		Destroy (this.gameObject);
	}




}
