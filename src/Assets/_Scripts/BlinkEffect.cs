using UnityEngine;

public class BlinkEffect : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	
		Invoke("OnMyEffect", 1.0f);
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Shows for 0.5 seconds and hides for 3, each call scheduling the next.
	/// </summary>
	void OnMyEffect()
	{
		if(gameObject.activeInHierarchy)
		{
			gameObject.SetActive(false);
			
			Invoke("OnMyEffect", 3.0f);
		}
		else
		{
			gameObject.SetActive(true);
			
			Invoke("OnMyEffect", 0.5f);
		}
	}
}
