/*
 * Pays the reward for a completed mission when enabled. It derives a time bonus from
 * GameController.timeCount, picks a fixed bonus by the SelectLevel pref, and adds them to
 * TotalCoins. It then advances SelectLevel and unlocks the next level's key for the level-select
 * screen. The static missionCompleteBonus and timeBonus are read by GuiController for display.
 */
using UnityEngine;

public class MissionComplete : MonoBehaviour {

	public static int missionCompleteBonus;
	public static int timeBonus;

	void OnEnable()
	{
		missionCompleteBonus = 0;
		// One coin for every full ten seconds left, with the cast done before the division. For
		// example, 125.7 s becomes 125, and 125 / 10 = 12.
		timeBonus = (int)GameController.timeCount/10;

		// The fixed bonus by level is 20, 20, 30, 40, 50, 60, 70, 80, 90, 100, then 150 for levels
		// 10–15. Levels 0–5 also add timeBonus; for example, level 2 with 300 s left pays 30 + 30
		// = 60. Levels 6–15 pay only the fixed bonus, though timeBonus is still computed and
		// shown. Any SelectLevel outside 0–15 leaves the bonus at 0 and pays nothing.
		if(PlayerPrefs.GetInt("SelectLevel") == 0)
		{
			missionCompleteBonus=20;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 1)
		{
			missionCompleteBonus=20;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
		}
		   else if(PlayerPrefs.GetInt("SelectLevel") == 2)
		{
			   missionCompleteBonus=30;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
		}
		   else if(PlayerPrefs.GetInt("SelectLevel") == 3)
		{
			   missionCompleteBonus=40;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
		}
		   else if(PlayerPrefs.GetInt("SelectLevel") == 4)
		{
			   missionCompleteBonus=50;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
		}
		   else if(PlayerPrefs.GetInt("SelectLevel") == 5)
		{
			   missionCompleteBonus=60;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + timeBonus);
		}
		   else if(PlayerPrefs.GetInt("SelectLevel") == 6)
		{
			   missionCompleteBonus=70;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}
		   else if(PlayerPrefs.GetInt("SelectLevel") == 7)
		{
			   missionCompleteBonus=80;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}
		   else if(PlayerPrefs.GetInt("SelectLevel") == 8)
		{
			   missionCompleteBonus=90;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}
		   else if(PlayerPrefs.GetInt("SelectLevel") == 9)
		{
			   missionCompleteBonus=100;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}

		else if(PlayerPrefs.GetInt("SelectLevel") == 10)
		{
			missionCompleteBonus=150;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}

		else if(PlayerPrefs.GetInt("SelectLevel") == 11)
		{
			missionCompleteBonus=150;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}

		else if(PlayerPrefs.GetInt("SelectLevel") == 12)
		{
			missionCompleteBonus=150;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}

		else if(PlayerPrefs.GetInt("SelectLevel") == 13)
		{
			missionCompleteBonus=150;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}

		else if(PlayerPrefs.GetInt("SelectLevel") == 14)
		{
			missionCompleteBonus=150;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 15)
		{
			missionCompleteBonus=150;
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus);
		}

		// For levels 0–15, newLevel is 1–16. Writing "<scene>_level_<newLevel>" as 1 makes the
		// matching LevelSelection_Script button interactable; for example, winning level 0 unlocks
		// the second button.
		if(PlayerPrefs.GetInt ("SelectLevel") < 16)
		{
			int newLevel = PlayerPrefs.GetInt ("SelectLevel") + 1;
			PlayerPrefs.SetInt ("SelectLevel", newLevel);
			PlayerPrefs.SetInt (PlayerSelection_Script.loadedLevelName + "_level_" + newLevel, 1);
		}


	}
}
