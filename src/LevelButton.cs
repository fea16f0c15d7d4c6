/*
 * Sets up one level-select button: on Start it hides every star, shows the level number, earned
 * stars and best score from GameData, then shows the play or lock object by unlock state; its
 * handlers pass LevelNo to the scene's Menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

	public int LevelNo;
	public Text[] levelNo_Txt;
	public GameObject[] stars;
	public Text[] bestScore_Txt;
	public GameObject lockObj;
	public GameObject playObj;
	// Use this for initialization
	void Start () {
		// Stars are cleared first because SetText only switches stars on.
		DisableStars ();
		SetText ();
		CheckLock ();
	}

	void DisableStars()
	{
		for (int i = 0; i < stars.Length; i++) {
			stars [i].SetActive (false);
		}
	}

	void SetText()
	{
		for (int i = 0; i < levelNo_Txt.Length; i++) {
			levelNo_Txt [i].text = string.Empty + LevelNo;
		}
		// Throws if GameData reports more stars than the stars array holds.
		for (int i = 0; i < GameData.GetCurrentLevelStar (LevelNo); i++) {
			stars [i].SetActive (true);
		}
		for (int i = 0; i < bestScore_Txt.Length; i++) {
			bestScore_Txt [i].text = string.Empty  + GameData.GetLevelBest (LevelNo);
		}
	}

	public void CheckLock()
	{
		if (GameData.IsLevelUnlock(LevelNo)) {
			playObj.SetActive (true);
			lockObj.SetActive (false);
		} else {
			playObj.SetActive (false);
			lockObj.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {
		
	}


	public void OnPlay()
	{
		// The level is stored before Menu.OnPlay runs.
		GameData.SetLevel (LevelNo);
		FindObjectOfType<Menu> ().OnPlay ();
	}

	public void WatchToUnlock()
	{
		FindObjectOfType<Menu> ().WatchToUnlockLevel (LevelNo);
	}

}
