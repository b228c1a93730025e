/*
 * Lazily created singleton holding game state in plain fields; it is not a MonoBehaviour, so its
 * values persist across scene loads.
 */
using UnityEngine;

public class GameManager  {

	private static GameManager instance;
	public int characterID;
	public int currentLevel;
	public int LevelId;
	public int WoundCounter;
	public int ToolCounter;
	public bool ShowAd;
	public bool isLeftDone;
	public bool isRightDone;
	public bool isMute;
	public bool isSkin;
	public bool isSleev;
	public bool isGolf;
	public bool isVest;
	
	
	private GameManager()
	{
	}
	
	public static GameManager Instance
	{
		get
		{ 
			if(instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}
	}
}
