/*
 * Drags a thermometer until its collider touches Pointer, then snaps it to (-0.99, 0.27). ShowAnim
 * then counts a reading up with sound, calling itself every 0.05 s. At the end the thermometer
 * slides home, and onComplete plays stars, moves the pulsing from Btn1 to Btn2, shows the
 * stethoscope and destroys the thermometer.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragThermometer : MonoBehaviour
{
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Pointer;
	public GameObject StethoScop;
	public GameObject StarParticle;
	bool isDrag;
	bool iscollide;
	int count;
	public GameObject Btn1;
	public GameObject Btn2;

	void OnMouseDown ()
	{
		if (!iscollide) {
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));

			// Child 2 is the held look, child 0 the reading text, child 1 shown while measuring.
			gameObject.transform.GetChild (2).gameObject.SetActive (true);
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			Pointer.SetActive (true);
			Btn1.GetComponent<ScaleTo> ().enabled = false;
			Btn1.transform.localScale = new Vector3 (1, 1, 1);
		}
	}

	void OnMouseUp ()
	{
		if (!iscollide) {
			gameObject.transform.GetChild(2).gameObject.SetActive (false);
			iTween.MoveTo (gameObject, new Vector3 (-2.35f, -3.9f, 0), 0.2f);
			Btn1.GetComponent<ScaleTo> ().enabled = true;
			Pointer.SetActive (false);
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

		if (gameObject.GetComponent<BoxCollider> ().bounds.Intersects (Pointer.GetComponent<BoxCollider> ().bounds)) {
		
			// Both flags are set before ShowAnim, so later drags, presses and releases are
			// ignored.
			isDrag = true;
			iscollide = true;
			Pointer.SetActive (false);
			gameObject.transform.position = new Vector3 (-0.99f, 0.27f, 0f);
			ShowAnim ();
		}
	}

	public void ShowAnim ()
	{
		GetComponent<AudioSource>().enabled = true;
		gameObject.transform.GetChild (0).gameObject.SetActive (true);
		// Shows count before incrementing it: the first call shows 0, and the 101st shows 100 and
		// then stops the loop. That is about 5 s at 0.05 s per step.
		gameObject.transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = count.ToString ();
		gameObject.transform.GetChild (1).gameObject.SetActive (true);

		count++;

		if (count == 101) {
			iTween.MoveTo (gameObject, iTween.Hash ("x", -2.35f, "y", -3.9f, "time",
				0.5f, "easetype", iTween.EaseType.linear));
			gameObject.transform.GetChild (1).gameObject.SetActive (false);
			// The 0.5 s wait matches the 0.5 s slide back to (-2.35, -3.9).
			Invoke ("onComplete", 0.5f);
		} else {
			Invoke ("ShowAnim", 0.05f);
		}
	}

	void onComplete ()
	{
		
		GetComponent<AudioSource>().enabled = false;
		gameObject.transform.GetChild (1).gameObject.SetActive (false);

		StarParticle.SetActive (true);
		Btn1.GetComponent<ScaleTo> ().enabled = false;
		Btn2.GetComponent<ScaleTo> ().enabled= true;

		StethoScop.SetActive (true);

		// Destroying the thermometer ends its part; the stethoscope shown above takes over.
		Destroy (gameObject);

	}



}
