/*
 * A single press on the oxygen mask hides it and disables its collider, so the press can't repeat.
 * It also shows two OxiScreen children. Three seconds later, AfterMask restarts the character
 * animation, shows balloons and replays the stars. It then slides Next in, slides the screen and
 * mask off to x -8 over 1 s, and finally destroys both.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class OxiScript : MonoBehaviour
{
	public GameObject OxiScreen;
	public GameObject OxiMask;

	public GameObject Baloons;
	public GameObject NextButton;

	public GameObject Character;
	public GameObject Steam;
	private Vector3 screenPoint;
	public GameObject StarParticles;
	private Vector3 offset;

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
		screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0f));

		OnMask ();
		




	}

	public void OnMask ()
	{


		gameObject.GetComponent<MeshRenderer>().enabled = false;
		gameObject.GetComponent<BoxCollider>().enabled = false;
		gameObject.transform.GetChild (0).gameObject.SetActive (false);
		OxiScreen.transform.GetChild (2).gameObject.SetActive (true);
		OxiScreen.transform.GetChild (0).gameObject.SetActive (true);

		// The 3 s delay keeps the mask screen visible before the recovery sequence.
		Invoke ("AfterMask", 3);
	
	}

	public void DestroyObject ()
	{

		Destroy (OxiMask);
		Destroy (OxiScreen);
	}

	public void AfterMask ()
	{
		Character.GetComponent<CharacterAnim>().isStop = false;
		Character.GetComponent<CharacterAnim>().StartAnim();
		Baloons.SetActive (true);
		Steam.SetActive (false);
		StarParticles.SetActive (false);

		// Turning the particles off and then on again restarts them.
		StarParticles.SetActive (true);

		OxiScreen.transform.GetChild (0).gameObject.SetActive (false);
		iTween.MoveTo (NextButton, iTween.Hash ("x", 2.55f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (OxiScreen, iTween.Hash ("x", -8, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (OxiMask, iTween.Hash ("x", -8, "time", 1f, "easetype", iTween.EaseType.linear));
		// The one-second delay matches the one-second slide, so both objects leave the view before
		// being destroyed.
		Invoke ("DestroyObject", 1);
	}
}
