/*
 * Grows the first child's x scale to 1 over three seconds as a loading bar, calls ShowInterstitial
 * after half a second, and hides this object at three seconds.
 */
using UnityEngine;

public class AdsLoadingBar : MonoBehaviour {

	public bool showCrossPromo;
	// Use this for initialization
	void Start () 
	{
		iTween.ScaleTo	(gameObject.transform.GetChild(0).gameObject , iTween.Hash("x" , 1f ,"time" , 3f ,"easetype", iTween.EaseType.linear));
		Invoke ("HideLoading", 3f);
		Invoke ("ShowInterstitial", 0.5f);
	}

	public void ShowInterstitial()
	{
		// Both branches pass DMAD the current scene's build index as a string.
		if (showCrossPromo == true) 
		{
			DMAD.Instance.ShowCrossPromotion(Application.loadedLevel.ToString());
		}
		else
		{
			DMAD.Instance.ShowInterstitial(Application.loadedLevel.ToString());
		}
	}

	public void HideLoading()
	{
		gameObject.SetActive (false);
	}
}
