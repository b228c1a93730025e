/*
 * Unlocks the level buttons up to the saved "Level" value when the scene starts, and loads a scene
 * named after whichever button is clicked, or the main menu.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	public GameObject Levels;

	private void Start()
	{
		DMAD.Instance.LogEvent("LevelSelection");
		DMAD.Instance.ShowInterstitial(Application.loadedLevel.ToString());
		int unlockedLevel = PlayerPrefs.GetInt("Level");
		int i = 0;
		// The bound is inclusive, so a saved Level of 2 unlocks children 0, 1 and 2, and a missing
		// key reads as 0 and still unlocks the first; Levels needs at least Level+1 children.
		while (i <= unlockedLevel)
		{
			this.Levels.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
			this.Levels.transform.GetChild(i).transform.GetChild(1).gameObject.SetActive(false);
			this.Levels.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(true);
			i++;
		}
	}

	public void onLevelClick(GameObject level)
	{
		Application.LoadLevel(level.name);
	}

	public void onHomeClick()
	{
		Application.LoadLevel("Main Menu");
	}

	private void Update()
	{
	}
}
