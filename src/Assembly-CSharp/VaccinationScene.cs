/*
 * Runs one pick-and-apply step: the button drops a selection popup, picking an item shows the
 * matching child of BanApply and plays the reward effects, and Next saves progress before
 * returning to level selection.
 */
using UnityEngine;

public class VaccinationScene : MonoBehaviour
{
	public GameObject BanPopUp;
	public GameObject BanApply;
	public GameObject StarParticles;
	public GameObject NextButton;
	public GameObject Medic;
	public GameObject BanBtn;

	private void Start()
	{
		DMAD.Instance.LogEvent("VaccinationScene");
	}

	public void onBackClick()
	{
		Application.LoadLevel("LevelSelection");
	}

	public void onNextClick()
	{
		// Raises the saved Level to at least 3 but never lowers it, so LevelSelection then unlocks
		// children 0 through 3.
		if (PlayerPrefs.GetInt("Level") < 3)
		{
			PlayerPrefs.SetInt("Level", 3);
		}
		Application.LoadLevel("LevelSelection");
	}

	public void onBanClick(GameObject btn)
	{
		iTween.MoveTo(this.BanPopUp, iTween.Hash(new object[]
		{
			"y",
			0f,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		}));
		btn.GetComponent<ScaleTo>().enabled = false;
		btn.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void onBanSelect(GameObject ban)
	{
		// The item's name is its index: "2" shows child 2 and hides the rest. A number outside the
		// range hides every child, and a name that is not a number makes int.Parse throw.
		int selectedIndex = int.Parse(ban.name);
		for (int i = 0; i < this.BanApply.transform.childCount; i++)
		{
			if (i == selectedIndex)
			{
				this.BanApply.transform.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				this.BanApply.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		this.BanBtn.GetComponent<ScaleTo>().enabled = true;
		// Turning the particles off and then on gives them a fresh activation, so the effect plays
		// again on every pick.
		this.StarParticles.SetActive(false);
		this.StarParticles.SetActive(true);
		this.Medic.SetActive(true);
		iTween.MoveTo(this.NextButton, iTween.Hash(new object[]
		{
			"x",
			2.55f,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.MoveTo(this.BanPopUp, iTween.Hash(new object[]
		{
			"y",
			14f,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		}));
	}
}
