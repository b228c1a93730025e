/*
 * Runs a dress-up screen. Each of four click handlers shows the shared Panel with one of four
 * sub-panels and slides that sub-panel's second child in from the left. Update watches four
 * GameManager flags and, once all of them are true, tweens Next to x 2.39. Done shows PopUp, after
 * a cross-promotion and a three-second delay on the first press. Back and home clear the flags
 * before loading another scene.
 */
using UnityEngine;

public class DressUpScene : MonoBehaviour {

	public GameObject Panel;
	public GameObject GshirtPanel;
	public GameObject halfsleevPanel;
	public GameObject SkinPanel;
	public GameObject vestPanel;
	public GameObject PopUp;
	public GameObject Next;
	/// <summary>
	/// Stays 0 until Done is first pressed, then 1; it only tells the first Done press apart from
	/// later ones.
	/// </summary>
	private int count;

	void Start() 
	{
		DMAD.Instance.LogEvent ("DressUpScene");
	}

	public void onDoneClick()
	{
		if(count == 0)
		{
			DMAD.Instance.ShowCrossPromotion(Application.loadedLevel.ToString());
			// On the first press the popup opens three seconds after the cross-promotion request;
			// count is then set to 1, so later presses open it at once.
			Invoke("ShowPopUp" , 3);
		}
		else
		{
			PopUp.SetActive(true);
		}
		count = 1;
	}

	public void ShowPopUp()
	{
		PopUp.SetActive(true);
	}
	
	public void onGolfShirtClick()
	{
		Panel.SetActive(true);
		GshirtPanel.SetActive(true);
		halfsleevPanel.SetActive(false);
		SkinPanel.SetActive (false);
		vestPanel.SetActive (false);
		// Resetting the child to local (-5.89, -0.33) on every click replays the half-second slide
		// to x 0, even if this panel is already showing.
		GshirtPanel.transform.GetChild (1).transform.localPosition = new Vector3 (-5.89f, -0.33f, 0);
		iTween.MoveTo(GshirtPanel.transform.GetChild(1).gameObject , iTween.Hash("x" , 0.00f , "time" , 0.5f, "easetype" , iTween.EaseType.linear , "islocal" , true));
	}

	public void onHalfSleevClick()
	{
		Panel.SetActive(true);
		GshirtPanel.SetActive(false);
		halfsleevPanel.SetActive(true);
		SkinPanel.SetActive (false);
		vestPanel.SetActive (false);
		halfsleevPanel.transform.GetChild (1).transform.localPosition = new Vector3 (-5.89f, -0.33f, 0);
		iTween.MoveTo(halfsleevPanel.transform.GetChild(1).gameObject , iTween.Hash("x" , 0.00f , "time" , 0.5f, "easetype" , iTween.EaseType.linear , "islocal" , true));
	}

	public void onSkinClick()
	{
		Panel.SetActive(true);
		GshirtPanel.SetActive(false);
		halfsleevPanel.SetActive(false);
		SkinPanel.SetActive (true);
		vestPanel.SetActive (false);
		SkinPanel.transform.GetChild (1).transform.localPosition = new Vector3 (-5.89f, -0.33f, 0);
		iTween.MoveTo(SkinPanel.transform.GetChild(1).gameObject , iTween.Hash("x" , 0.00f , "time" , 0.5f, "easetype" , iTween.EaseType.linear , "islocal" , true));
	}
	
	public void onVestClick()
	{
		Panel.SetActive(true);
		GshirtPanel.SetActive(false);
		halfsleevPanel.SetActive(false);
		SkinPanel.SetActive (false);
		vestPanel.SetActive (true);
		vestPanel.transform.GetChild (1).transform.localPosition = new Vector3 (-5.89f, -0.33f, 0);
		iTween.MoveTo(vestPanel.transform.GetChild(1).gameObject , iTween.Hash("x" , 0.00f , "time" , 0.5f, "easetype" , iTween.EaseType.linear , "islocal" , true));
	}

	public void onRateUsClick()
	{
		Application.OpenURL(DMAD.Instance.ShowRateUs());
	}

	public void OnMoreGameClick()
	{
		Application.OpenURL (DMAD.Instance.ShowMoreFun ());
	}

	public void onBackClick()
	{
		// GameManager is a static singleton that survives scene loads, so the flags are cleared
		// here or a later visit would start with earlier picks already counted.
		GameManager.Instance.isGolf = false;
		GameManager.Instance.isSleev = false;
		GameManager.Instance.isSkin = false;
		GameManager.Instance.isVest = false;
		
		Application.LoadLevel("LevelSelection");
	}
	
	public void onHomeClick()
	{
		GameManager.Instance.isGolf = false;
		GameManager.Instance.isSleev = false;
		GameManager.Instance.isSkin = false;
		GameManager.Instance.isVest = false;
		
		Application.LoadLevel("Main Menu");
	}

	void Update()
	{
		// Checked every frame, so Next starts moving on the frame the last of the four flags
		// becomes true.
		if (GameManager.Instance.isGolf == true && GameManager.Instance.isSleev == true && 
		    GameManager.Instance.isSkin == true && GameManager.Instance.isVest == true)
		{
			iTween.MoveTo(Next, iTween.Hash("x"  , 2.39f , "time" , 1.0f ,"easetype" ,iTween.EaseType.linear));
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			PopUp.SetActive(false);
		}
	}
}
