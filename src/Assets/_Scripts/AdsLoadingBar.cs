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
		if (showCrossPromo == true) 
		{
			AdsCalling.Instance.ShowCrossPromotion();
		}
		else
		{
			AdsCalling.Instance.ShowInterstitial();
		}
	}

	public void HideLoading()
	{
		gameObject.SetActive (false);
	}
}
