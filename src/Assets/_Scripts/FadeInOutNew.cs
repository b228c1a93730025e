/*
 * Pulses a tk2dSprite's alpha without end: it lowers alpha by alphaRate each frame until it
 * reaches 0, then raises it until it reaches 1, and repeats.
 */
using UnityEngine;

public class FadeInOutNew : MonoBehaviour {

	bool FadingOut;
	bool FadingIn;
	public float alphaRate;

	// Use this for initialization
	void Start () 
	{
		// Starting with FadingOut makes the first cycle dim from the sprite's current alpha.
		FadingOut = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (FadingIn)
		{
			gameObject.GetComponent <tk2dSprite> ().color = new Color (gameObject.GetComponent <tk2dSprite> ().color.r, gameObject.GetComponent <tk2dSprite> ().color.g, gameObject.GetComponent <tk2dSprite> ().color.b, gameObject.GetComponent <tk2dSprite> ().color.a + alphaRate);
			
			// The check follows the change, so direction flips on the frame alpha first reaches or
			// passes 1.
			if (gameObject.GetComponent <tk2dSprite> ().color.a >= 1.0f) 
			{
				FadingIn = false;
				FadingOut = true;
			}
		} 
		else if (FadingOut) 
		{
			gameObject.GetComponent <tk2dSprite> ().color = new Color (gameObject.GetComponent <tk2dSprite> ().color.r, gameObject.GetComponent <tk2dSprite> ().color.g, gameObject.GetComponent <tk2dSprite> ().color.b, gameObject.GetComponent <tk2dSprite> ().color.a - alphaRate);
			
			if (gameObject.GetComponent <tk2dSprite> ().color.a <= 0.0f) 
			{
				FadingOut = false;
				FadingIn = true;
			}
		}
	}
}
