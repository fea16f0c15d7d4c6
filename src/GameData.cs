using UnityEngine;

/// <summary>
/// The player's saved progress, kept in PlayerPrefs so that it survives a restart.
/// </summary>
public static class GameData
{
	// GameManager.SetTimer reads the level straight from PlayerPrefs under this same key.
	public static int GetLevel ()
	{
		return PlayerPrefs.GetInt ("Level");
	}

	public static void SetLevel (int level)
	{
		PlayerPrefs.SetInt ("Level", level);
	}

	public static int GetCoins ()
	{
		return PlayerPrefs.GetInt ("Coins");
	}

	public static void SetCoins (int coins)
	{
		PlayerPrefs.SetInt ("Coins", coins);
	}

	public static int GetCurrentHorse ()
	{
		return PlayerPrefs.GetInt ("CurrentHorse");
	}

	public static void SetCurrentHorse (int horse)
	{
		PlayerPrefs.SetInt ("CurrentHorse", horse);
	}

	public static string GetComeFrom ()
	{
		return PlayerPrefs.GetString ("ComeFrom");
	}

	public static void SetComeFrom (string from)
	{
		PlayerPrefs.SetString ("ComeFrom", from);
	}

	public static int GetTotalScore ()
	{
		return PlayerPrefs.GetInt ("TotalScore");
	}

	public static void SetTotalScore (int score)
	{
		PlayerPrefs.SetInt ("TotalScore", score);
	}

	public static int GetLevelBest (int level)
	{
		return PlayerPrefs.GetInt ("LevelBest" + level);
	}

	public static void SetLevelBest (int score, int level)
	{
		PlayerPrefs.SetInt ("LevelBest" + level, score);
	}

	public static int GetCurrentLevelStar (int level)
	{
		return PlayerPrefs.GetInt ("LevelStar" + level);
	}

	public static void SetCurrentLevelStar (int level, int stars)
	{
		PlayerPrefs.SetInt ("LevelStar" + level, stars);
	}

	/// <summary>
	/// Sums levels 0 to 100, the same range as Menu.CheckToUnlock, so that both agree.
	/// </summary>
	public static int GetTotalNoOfStars ()
	{
		int total = 0;
		for (int i = 0; i <= 100; i++) 
		{
			total += GetCurrentLevelStar (i);
		}
		return total;
	}

	public static void UnlockLevel (int level)
	{
		PlayerPrefs.SetInt ("LevelUnlock" + level, 1);
	}

	// Level 1 is open from the start, or no level could ever be played.
	public static bool IsLevelUnlock (int level)
	{
		return level == 1 || PlayerPrefs.GetInt ("LevelUnlock" + level) == 1;
	}

	public static void UnlockHorse (int horse)
	{
		PlayerPrefs.SetInt ("HorseUnlock" + horse, 1);
	}

	// Horse 1 is free; 2 and 3 come by sign-in, the others by coins.
	public static bool IsHorseUnlock (int horse)
	{
		return horse == 1 || PlayerPrefs.GetInt ("HorseUnlock" + horse) == 1;
	}

	public static void UnlockTheme (int theme)
	{
		PlayerPrefs.SetInt ("ThemeUnlock" + theme, 1);
	}

	public static bool IsThemeUnlock (int theme)
	{
		return PlayerPrefs.GetInt ("ThemeUnlock" + theme) == 1;
	}
}
