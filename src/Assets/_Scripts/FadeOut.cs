/*
 * Runs a single fade of a tk2dSprite's alpha, changing it by alphaRate each frame: up from 0 when
 * FadingIn is set, or down from 1 when FadingOut is set. FadingIn takes precedence if both are
 * true.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {

	public bool FadingOut;
	public bool FadingIn;
	public float alphaRate;

	// Use this for initialization
	void Start () 
	{
		if (FadingIn) 
		{
			// Start and OnEnable both snap alpha to the fade's starting value, so the fade covers
			// the full range.
			gameObject.GetComponent <tk2dSprite> ().color = new Color (gameObject.GetComponent <tk2dSprite> ().color.r, gameObject.GetComponent <tk2dSprite> ().color.g, gameObject.GetComponent <tk2dSprite> ().color.b, 0.0f);
		}
		else if (FadingOut)
		{
			gameObject.GetComponent <tk2dSprite> ().color = new Color (gameObject.GetComponent <tk2dSprite> ().color.r, gameObject.GetComponent <tk2dSprite> ().color.g, gameObject.GetComponent <tk2dSprite> ().color.b, 1.0f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (FadingIn) 
		{
			// With alphaRate 0.25, alpha goes 0, 0.25, 0.5, 0.75, 1, so the fade ends on the
			// fourth frame; frame rate, not time, sets its length.
			gameObject.GetComponent <tk2dSprite> ().color = new Color (gameObject.GetComponent <tk2dSprite> ().color.r, gameObject.GetComponent <tk2dSprite> ().color.g, gameObject.GetComponent <tk2dSprite> ().color.b, gameObject.GetComponent <tk2dSprite> ().color.a + alphaRate);

			if (gameObject.GetComponent <tk2dSprite> ().color.a >= 1.0f) 
			{
				// On finishing, the component disables itself and clears its flag, so enabling it
				// again does nothing until FadingIn or FadingOut is set first.
				gameObject.GetComponent <FadeOut>().enabled = false;
				FadingIn = false;
			}
		}
		else if (FadingOut) 
		{
			gameObject.GetComponent <tk2dSprite> ().color = new Color (gameObject.GetComponent <tk2dSprite> ().color.r, gameObject.GetComponent <tk2dSprite> ().color.g, gameObject.GetComponent <tk2dSprite> ().color.b, gameObject.GetComponent <tk2dSprite> ().color.a - alphaRate);

			if (gameObject.GetComponent <tk2dSprite> ().color.a <= 0.0f) 
			{
				gameObject.GetComponent <FadeOut>().enabled = false;
				FadingOut = false;
			}
		}
	}

	void OnEnable()
	{
		if (FadingIn) 
		{
			gameObject.GetComponent <tk2dSprite> ().color = new Color (gameObject.GetComponent <tk2dSprite> ().color.r, gameObject.GetComponent <tk2dSprite> ().color.g, gameObject.GetComponent <tk2dSprite> ().color.b, 0.0f);
		}
		else if (FadingOut)
		{
			gameObject.GetComponent <tk2dSprite> ().color = new Color (gameObject.GetComponent <tk2dSprite> ().color.r, gameObject.GetComponent <tk2dSprite> ().color.g, gameObject.GetComponent <tk2dSprite> ().color.b, 1.0f);
		}
	}
}
