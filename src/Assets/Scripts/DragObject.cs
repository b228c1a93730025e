/*
 * Lets a button nudge the Red object in one fixed direction while the button is dragged. Red moves
 * 0.01 units per drag frame, whatever the mouse does. When Red lands inside a small target window,
 * it snaps into place, starts its animator and records its side as done in GameManager. Once both
 * sides are done, the balloons and the Next button appear.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragObject : MonoBehaviour
{


	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject Red;
	public GameObject Black;
	public GameObject SadeFace;
	public GameObject Next;
	public GameObject Baloons;

	/// <summary>
	/// Only one direction is applied per frame, tested in the order left, right, up, down.
	/// </summary>
	public bool isUp;
	public bool isDown;
	public bool isLeft;
	public bool isRight;

	public bool isRightBtn;
	public bool isLeftbtn;

	/// <summary>
	/// Set when this instance's Red reaches its target; after that, drags return at once.
	/// </summary>
	private bool isDone;


	void OnMouseDown ()
	{
		if (isLeftbtn) {
		
			if (!GameManager.Instance.isLeftDone) {	
				screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
				offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
				SadeFace.SetActive (true);
			}
		} else if (isRightBtn) {
		
			if (!GameManager.Instance.isRightDone) {
		
				screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
				offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));
				SadeFace.SetActive (true);
			}
		}
		// Red's sound plays on every press until this instance is done, even when the side's
		// GameManager flag blocked the offset update.
		Red.GetComponent<AudioSource> ().enabled = !isDone;

	}

	void OnMouseUp ()
	{
		if (!isDone) {
			SadeFace.SetActive (false);
			Red.GetComponent<AudioSource> ().enabled = false;
		}
	}


	void OnMouseDrag ()
	{
		if (isDone) {
			return;
		}
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;

		// Red is clamped to x within ±2.83 and y within ±4.43. Example: moving from x 0 to the
		// left target near -1.07 takes about 107 drag frames.
		if (isLeft) {
		
			if (Red.transform.position.x > -2.83f) {
			
				Red.transform.position = new Vector3 (Red.transform.position.x - 0.01f, Red.transform.position.y, 0f);
			}
		} else if (isRight) {
		
			if (Red.transform.position.x < 2.83f) {
			
				Red.transform.position = new Vector3 (Red.transform.position.x + 0.01f, Red.transform.position.y, 0f);
			}
		} else if (isUp) {
		
			if (Red.transform.position.y < 4.43f) {
			
				Red.transform.position = new Vector3 (Red.transform.position.x, Red.transform.position.y + 0.01f, 0f);
			}
		} else if (isDown) {
		
			if (Red.transform.position.y > -4.43f) {
			
				Red.transform.position = new Vector3 (Red.transform.position.x, Red.transform.position.y - 0.01f, 0f);
			}
		}

		// The left target window is x in (-1.12, -1.03) and y in (0.23, 0.32). The window is 0.09
		// wide and each step is 0.01, so a steady drag can't jump over it. On a hit, Red snaps to
		// (-1.07, 0.26).
		if (isLeftbtn) {
			if (Red.transform.position.x > -1.12f) {
			
			
			
				if (Red.transform.position.x < -1.03f) {


					if (Red.transform.position.y > 0.23f) {

						if (Red.transform.position.y < 0.32f) {
					
							isDone = true;
							GameManager.Instance.isLeftDone = true;
							Red.transform.position = new Vector3 (-1.07f, 0.26f, 0);
							Red.GetComponent<Animator> ().enabled = true;
							SadeFace.SetActive (false);
							Red.GetComponent<AudioSource> ().enabled = false;


						}
					}
				}

			}
		}

		if (isRightBtn) {
		
		
		
			// The right target mirrors the left: x in (1.16, 1.25), the same y band, snapping to
			// (1.22, 0.26).
			if (Red.transform.position.x < 1.25f) {
			
			
			
				if (Red.transform.position.x > 1.16f) {


					if (Red.transform.position.y > 0.23f) {

						if (Red.transform.position.y < 0.32f) {
					
							isDone = true;
							GameManager.Instance.isRightDone = true;
							Red.transform.position = new Vector3 (1.22f, 0.26f, 0);
							Red.GetComponent<Animator> ().enabled = true;
							SadeFace.SetActive (false);
							Red.GetComponent<AudioSource> ().enabled = false;


						}
					}
				}




			}
		}

		// The flags live in GameManager, so whichever side finishes second shows the reward. The
		// check only runs in drag frames of an instance that isn't done yet.
		if (GameManager.Instance.isRightDone && GameManager.Instance.isLeftDone) {
			Baloons.SetActive (true);
			Next.SetActive (true);
		}
	}



		
}
