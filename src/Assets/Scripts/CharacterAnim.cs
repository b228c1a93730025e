/*
 * Cycles a tk2d sprite, showing "1" for 3 seconds and then "2" for 0.2 seconds, and repeats.
 * Setting isStop freezes it on whichever sprite is showing.
 */
using UnityEngine;

public class CharacterAnim : MonoBehaviour
{
	public bool isStop;
	float timer;

	void Start ()
	{
		StartAnim ();
	}

	public void StartAnim ()
	{
		timer = 0;
		GetComponent<tk2dSprite> ().SetSprite ("1");
	}

	void Update ()
	{
		if (isStop) {
			return;
		}
		timer += Time.deltaTime;
		if (timer >= 3.2f) {
			timer = 0;
			GetComponent<tk2dSprite> ().SetSprite ("1");
		} else if (timer >= 3f) {
			GetComponent<tk2dSprite> ().SetSprite ("2");
		}
	}
}
