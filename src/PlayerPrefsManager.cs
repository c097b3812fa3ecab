/*
 * Static wrappers around Unity PlayerPrefs that keep volume, difficulty, first-run, tutorial,
 * HP-display, high-score and per-level unlock values under fixed keys; the volume, difficulty and
 * level setters log an error instead of writing out-of-range input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerPrefsManager : MonoBehaviour
{

	const string MASTER_VOLUME_KEY = "master_volume";
	const string DIFFICULTY_KEY = "difficulty";
	const string FIRST_RUN = "first_run";
	const string TUTORIAL_PLAYED = "tutorial_played";
	const string LEVEL_KEY = "level_unlocked";
	const string SHOW_HP = "show_hp";
	const string HIGH_SCORE = "high_score";

	public static void SetHighScore (float highScore){
		PlayerPrefs.SetFloat (HIGH_SCORE, highScore);
	}

	public static float GetHighScore(){
		// Getters return the PlayerPrefs default of 0 for a key that was never set.
		return PlayerPrefs.GetFloat(HIGH_SCORE);
	}

	public static void SetShowHp (float showHp){
		PlayerPrefs.SetFloat (SHOW_HP, showHp);
	}

	public static float GetShowHp(){
		return PlayerPrefs.GetFloat(SHOW_HP);
	}


	public static void SetMasterVolume (float volume)
	{
		// Accepts 0 to 1 inclusive; anything else leaves the stored value unchanged.
		if (volume >= 0f && volume <= 1f) {
			PlayerPrefs.SetFloat (MASTER_VOLUME_KEY, volume);
		} else {
			Debug.LogError ("Master Volume out of range");
		}
	}

	public static void SetFirstRun (float setIni)
	{
		PlayerPrefs.SetFloat (FIRST_RUN, setIni);
	}
	public static float GetFirstRun ()
	{
		return PlayerPrefs.GetFloat (FIRST_RUN);
	}

	public static void SetTutorialPlayed (int tuto)
	{
		PlayerPrefs.SetInt (TUTORIAL_PLAYED, tuto);
	}

	public static int GetTutorialPlayed ()
	{
		return PlayerPrefs.GetInt (TUTORIAL_PLAYED);
	}

	public static float GetMasterVolume ()
	{
		return PlayerPrefs.GetFloat (MASTER_VOLUME_KEY);
	}

	public static void UnlockLevel (int level)
	{
		// Levels are build indices: with 5 scenes, 0 through 4 are accepted, and level 3 is stored
		// under key "level_unlocked3" with value 1.
		if (level <= SceneManager.sceneCountInBuildSettings-1) {
			PlayerPrefs.SetInt (LEVEL_KEY + level.ToString (), 1);
		} else {
			Debug.LogError ("Trying to unlock level not in build order");
		}
	}

	public static bool IsLevelUnlocked (int level)
	{
		
		int levelValue = PlayerPrefs.GetInt (LEVEL_KEY + level.ToString ());
		bool isLevelUnlocked = (levelValue == 1);


		// The stored value is read first, but an index beyond the build list returns false with an
		// error log whatever was stored.
		if (level <= SceneManager.sceneCountInBuildSettings-1) {
			return isLevelUnlocked;
		} else {
			Debug.LogError ("Trying to unlock level not in build order");
			return false;
		}
	}


	public static void SetDifficulty (float difficulty)
	{
		// Accepts 1 to 3 inclusive, the same values the options screen shows as easy, normal and
		// hard.
		if (difficulty >= 1f && difficulty <= 3f) {
			PlayerPrefs.SetFloat (DIFFICULTY_KEY, difficulty);
		} else {
			Debug.LogError ("Difficulty out of range");
		}
	}

	public static float GetDifficulty (){
		return PlayerPrefs.GetFloat (DIFFICULTY_KEY);
	}
}
