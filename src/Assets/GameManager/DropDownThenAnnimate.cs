/*
 * Drops the object from y = 7 to its scene position over 0.7 s. iTween then calls ScalingObject by
 * name, which pulses the scale between its starting value and 1.2 for as long as the object lives.
 */
using UnityEngine;

public class DropDownThenAnnimate : MonoBehaviour {

	Vector3 StartPosition;
	// Use this for initialization
	void Start () {
		StartPosition = gameObject.transform.position;
		gameObject.transform.position = new Vector3(StartPosition.x,7,0);

		iTween.MoveTo(gameObject, iTween.Hash("x", StartPosition.x, "y", StartPosition.y,"time",0.7f, "easetype", iTween.EaseType.linear,
                "oncompletetarget", gameObject, "oncomplete", "ScalingObject"));
	
	}

	

    public void ScalingObject()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.2f,"y",1.2f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}


	void Update () {
		
	}
}
