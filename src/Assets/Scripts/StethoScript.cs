/*
 * Moves the stethoscope with the mouse, with no grab offset, tilted 75 degrees. When its tip
 * collider touches StethoPoint, it snaps to the chest and the StethoMachine slides in. A chain of
 * Invoke calls then runs the steps in time: the heart pulses after 0.8 s, stops 5 s later, the
 * next buttons are released after 1 s more, and BPMachine appears just before the stethoscope is
 * destroyed.
 */
using UnityEngine;

public class StethoScript : MonoBehaviour
{
	public GameObject BPMachine;
	public GameObject StethoMachine;
	public GameObject StethoPoint;
	Vector3 ScreenPoint, Offset, mypos;
	public GameObject StarParticle;
	public GameObject Btn1;
	public GameObject Buttons1;
	public GameObject Buttons2;

	/// <summary>
	/// IsDone stops the press and release handlers, and isDragging stops further drags. Both turn
	/// true together on contact.
	/// </summary>
	bool IsDone, isDragging = false;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnMouseDown ()
	{

		if (!IsDone) {
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
			mypos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

			// z is forced to 0 so the stethoscope stays on the sprite plane, whatever depth the
			// mouse conversion gives.
			gameObject.transform.position = new Vector3 (mypos.x, mypos.y, 0f);

			StethoPoint.SetActive (true);
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			gameObject.transform.localRotation = Quaternion.Euler (0, 0, 75);

			Btn1.GetComponent<ScaleTo> ().enabled = false;
			Btn1.transform.localScale = new Vector3 (1, 1, 1);
		}

	}

	void OnMouseUp ()
	{
		if (!IsDone) {
			Btn1.GetComponent<ScaleTo> ().enabled = true;
			StethoPoint.SetActive (false);
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			gameObject.transform.localRotation = Quaternion.Euler (0, 0, 0);
			// An unfinished release resets the tilt and slides the stethoscope back to (2.49,
			// -4.06) in 0.2 s.
			iTween.MoveTo (gameObject, new Vector3 (2.49f, -4.06f, 0.0f), 0.2f);
		}

	}


	void OnMouseDrag ()
	{
		if (isDragging) {
			return;
		}

		mypos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		gameObject.transform.position = new Vector3 (mypos.x, mypos.y, 0f);

		// Contact is tested with child 0's collider, the tip shown while held, not the root
		// collider.
		if (gameObject.transform.GetChild (0).GetComponent<BoxCollider> ().bounds.Intersects (StethoPoint.GetComponent<BoxCollider> ().bounds)) {
			IsDone = true;
			isDragging = true;
			iTween.MoveTo (StethoMachine, iTween.Hash ("x", 2.26f, "time", 0.8f, "easetype", iTween.EaseType.linear));
			gameObject.transform.position = new Vector3 (0.29f, -1.52f, 0f);
			gameObject.GetComponent<AudioSource> ().enabled = true;
			StethoPoint.SetActive (false);
			Invoke ("ScaleHeart", 0.8f);


		}
	}

	public void ScaleHeart ()
	{
		StethoMachine.transform.GetChild (0).gameObject.GetComponent<AudioSource> ().enabled = true;

		// Pulses the heart between its scale and 0.8, back and forth every 0.5 s. It runs while
		// the 5 s wait before OnComplete passes.
		iTween.ScaleTo (StethoMachine.transform.GetChild (0).gameObject, iTween.Hash ("x", 0.8f, "y", 0.8f,
			"time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		Invoke ("OnComplete", 5);
	}

	public void OnComplete ()
	{
		StethoMachine.transform.GetChild (0).gameObject.GetComponent<AudioSource> ().enabled = false;
		StarParticle.SetActive (false);
		StarParticle.SetActive (true);
		// Btn1 stops pulsing here, before onDone hands control to the following buttons.
		Btn1.GetComponent<ScaleTo> ().enabled = false;
		iTween.MoveTo (StethoMachine, iTween.Hash ("x", 5f, "time", 0.8f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (gameObject, iTween.Hash ("x", 2.49f, "y", -4.06f, "time",
			0.8f, "easetype", iTween.EaseType.linear));
		Invoke("onDone",1);
	}

	public void onDone ()
	{
		gameObject.transform.GetChild(0).gameObject.SetActive (false);
		Buttons1.transform.GetChild(0).GetComponent<moveToNew>().enabled = true;
		Buttons1.transform.GetChild(1).GetComponent<moveToNew>().enabled = true;
		Buttons2.SetActive (true);
		Invoke ("DestroyObj", 1);
	}

	public void DestroyObj ()
	{
		BPMachine.SetActive (true);
		Destroy (gameObject);
	}
}
