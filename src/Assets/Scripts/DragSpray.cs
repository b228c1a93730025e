/*
 * Drags a spray onto a target. While the held sprite overlaps SprayEffect, each drag frame raises
 * the effect's alpha and the bar's height by 0.01. At full alpha, onComplete locks the spray,
 * replays the stars and sends it home. onDone follows after 0.5 s, showing Injection and handing
 * control to the next buttons. The spray destroys itself a second later. isVac picks the home side
 * and which buttons follow.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragSpray : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject SprayEffect;
	public GameObject SprayAfterPick;
	bool isDone;
	public bool isVac=false;
	public GameObject Injection;


	public GameObject Pointer;
	public GameObject StarParticle;

	public GameObject Btn1;
	public GameObject Buttons1;
	public GameObject Buttons2;

	public GameObject SprayBar;

	void OnMouseDown ()
	{
		if (!isDone) {

			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));

			// Hides the resting mesh while the separate held version, SprayAfterPick, is shown.
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			SprayAfterPick.SetActive (true);
			SprayBar.SetActive (true);
			Pointer.SetActive (true);
			Btn1.GetComponent<ScaleTo> ().enabled = false;
			Btn1.transform.localScale = new Vector3 (1, 1, 1);

		}
	}

	void OnMouseUp ()
	{
		if (!isDone) {
	
			Btn1.GetComponent<ScaleTo> ().enabled = true;
			// The home position is x 2.35 normally and x -2.35 when isVac is set.
			if (!isVac) {
				iTween.MoveTo (gameObject, new Vector3 (2.35f, -3.94f, 0.0f), 0.2f);
			} else {
				iTween.MoveTo (gameObject, new Vector3 (-2.35f, -3.94f, 0.0f), 0.2f);
			}
			SprayAfterPick.SetActive (false);
			Pointer.SetActive (false);
		}
	}


	void OnMouseDrag ()
	{
		if (isDone) {
			return;
		}

		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;

		transform.position = curPosition;


		if (SprayAfterPick.GetComponent<BoxCollider> ().bounds.Intersects (SprayEffect.GetComponent<BoxCollider> ().bounds)) {

			Pointer.SetActive (false);

			// From alpha 0, about 100 overlapping frames reach full alpha. The bar grows by the
			// same step, so its height tracks the effect's opacity.
			if (SprayEffect.GetComponent<tk2dSprite>().color.a < 1) {
				SprayEffect.GetComponent<tk2dSprite>().color = new Color (1, 1, 1, SprayEffect.GetComponent<tk2dSprite>().color.a + 0.01f);

				SprayBar.transform.GetChild (0).gameObject.transform.localScale =
			new Vector3 (1, SprayBar.transform.GetChild (0).gameObject.transform.localScale.y + 0.01f, 1);
			} else {
				SprayBar.SetActive (false);
				onComplete ();
			}
			                          

		} else {
			// The pointer hint comes back whenever the held spray leaves the target.
			Pointer.SetActive (true);
		}

	}

	public void onDone ()
	{
		Injection.SetActive (true);
		SprayAfterPick.SetActive (false);
		gameObject.transform.GetChild(0).gameObject.SetActive (false);
		// The normal path slides both Buttons1 children via moveToNew and shows Buttons2. The
		// isVac path moves the pulsing from Btn1 to Buttons2.
		if (!isVac) {
			Buttons1.transform.GetChild(0).GetComponent<moveToNew>().enabled = true;
			Buttons1.transform.GetChild(1).GetComponent<moveToNew>().enabled = true;
			Buttons2.SetActive (true);
		} else {
			Btn1.GetComponent<ScaleTo> ().enabled = false;
			Buttons2.GetComponent<ScaleTo> ().enabled= true;
		}
		Invoke ("DestroyObj", 1);
	
	}

	public void DestroyObj ()
	{
		Destroy (this.gameObject);
	}

	  void onComplete ()
	{
		// isDone is set first so that the remaining drag, press and release handlers stop at once.
		isDone = true;
		Pointer.SetActive (false);
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		SprayAfterPick.GetComponent<AudioSource> ().enabled = false;

		if (!isVac) {
			iTween.MoveTo (gameObject, iTween.Hash ("x", 2.35f, "y",
				-3.94f, "time", 0.5f, "easetype",
				iTween.EaseType.linear));
		} else {
			iTween.MoveTo (gameObject, iTween.Hash ("x", -2.35f, "y",
				-3.94f, "time", 0.5f, "easetype",
				iTween.EaseType.linear));
		}

	


		// The 0.5 s wait matches the 0.5 s move home.
		Invoke ("onDone", 0.5f);
	}



}
