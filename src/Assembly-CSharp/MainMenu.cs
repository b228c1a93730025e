/*
 * Runs the title screen: it mirrors the shared GameManager.Instance.isMute flag into the two music
 * buttons and the AudioSource on the DontDestoryObject in the scene, slides the buttons in, and
 * handles play, links and an exit prompt toggled by Escape that pauses time while shown.
 */
using System;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public GameObject exitMenu;

	public GameObject MusicOnBtn;

	public GameObject MusicOffBtn;

	public GameObject Playbtn;

	public GameObject Buttons;

	private void Start()
	{
		DMAD.Instance.ShowCustomMoreFun();
		DMAD.Instance.LogEvent("MainMenu");
		if (GameManager.Instance.isMute)
		{
			this.MusicOff();
		}
		else
		{
			this.MusicOn();
		}
		// Only x is given, so each group slides sideways and keeps its y and z; Buttons takes 1 s
		// and Playbtn takes 0.5 s.
		iTween.MoveTo(this.Buttons, iTween.Hash(new object[]
		{
			"x",
			0.22f,
			"time",
			1f,
			"easetype",
			iTween.EaseType.linear
		}));
		iTween.MoveTo(this.Playbtn, iTween.Hash(new object[]
		{
			"x",
			-2.22f,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
		}));
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!this.exitMenu.activeSelf)
			{
				// A timeScale of 0 freezes time-scaled motion behind the prompt; a second Escape
				// or NoExit sets it back to 1.
				Time.timeScale = 0f;
				this.exitMenu.SetActive(true);
			}
			else
			{
				Time.timeScale = 1f;
				this.exitMenu.SetActive(false);
			}
		}
	}

	public void Play()
	{
		DMAD.Instance.HideCustomMoreFun();
		// Loads the scene that comes right after this one in build order.
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public void RateUs()
	{
		Application.OpenURL(DMAD.Instance.ShowRateUs());
	}

	public void MoreFun()
	{
		Application.OpenURL(DMAD.Instance.ShowMoreFun());
	}

	public void MusicOn()
	{
		Debug.Log("MusicOn MusicOn MusicOn");
		// The button left visible is the one that flips the state, so turning music on shows the
		// off button.
		this.MusicOffBtn.SetActive(true);
		this.MusicOnBtn.SetActive(false);
		GameManager.Instance.isMute = false;
		UnityEngine.Object.FindObjectOfType<DontDestoryObject>().gameObject.GetComponent<AudioSource>().Play();
	}

	public void MusicOff()
	{
		Debug.Log("MusicOff MusicOff MusicOff");
		this.MusicOffBtn.SetActive(false);
		this.MusicOnBtn.SetActive(true);
		GameManager.Instance.isMute = true;
		UnityEngine.Object.FindObjectOfType<DontDestoryObject>().gameObject.GetComponent<AudioSource>().Stop();
	}

	public void OpenFB()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}

	public void YesExit()
	{
		Application.Quit();
	}

	public void NoExit()
	{
		Time.timeScale = 1f;
		this.exitMenu.SetActive(false);
	}
}
