/*
 * Logs the check-up scene on start and removes the colliders from the first two mask children;
 * both buttons return to level selection.
 */
using UnityEngine;

public class CheckUpScript : MonoBehaviour
{

	public GameObject Chracters, HappyFace, Loading, Masks;

	// Use this for initialization
	void Start ()
	{
		DMAD.Instance.LogEvent ("CheckUpScene");
		Destroy (Masks.transform.GetChild (0).GetComponent<BoxCollider> ());
		Destroy (Masks.transform.GetChild (1).GetComponent<BoxCollider> ());
	}

	public void onBackClick ()
	{
		Application.LoadLevel ("LevelSelection");
	}

	public void onNextClick ()
	{
		// Only raises the stored level, so a player already past level 2 keeps that progress.
		if (PlayerPrefs.GetInt ("Level") < 2) {
			PlayerPrefs.SetInt ("Level", 2);	
		}
		Application.LoadLevel ("LevelSelection");
	}
	// Update is called once per frame
	void Update ()
	{
	

	}
}
