/*
 * Loads the saved volume, difficulty and HP-display values into the sliders on Start, previews
 * volume and the difficulty label every frame, and writes the sliders back through
 * PlayerPrefsManager only when SaveAndExit runs before it loads the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsController : MonoBehaviour
{

	public Slider volumeSlider, difficultySlider, hpSlider;
	public Text difficulty;

	public LevelManager levelManager;

	private string diffString;
	private Color diffColor;
	private MusicManager musicManager;

	// Use this for initialization
	void Start ()
	{
		musicManager = FindObjectOfType<MusicManager> ();		
		volumeSlider.value = PlayerPrefsManager.GetMasterVolume ();
		difficultySlider.value = PlayerPrefsManager.GetDifficulty ();
		hpSlider.value = PlayerPrefsManager.GetShowHp ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		DifficultyShow ();
		// Volume changes play live while unsaved; leaving without SaveAndExit keeps the stored
		// value.
		musicManager.ChangeVolume (volumeSlider.value);
	}

	public void SaveAndExit ()
	{
		PlayerPrefsManager.SetMasterVolume (volumeSlider.value);
		PlayerPrefsManager.SetDifficulty (difficultySlider.value);
		PlayerPrefsManager.SetShowHp (hpSlider.value);
		levelManager.LoadLevel ("01 Menu");
	}

	public void SetDefaults ()
	{
		volumeSlider.value = 1f;
		difficultySlider.value = 2f;
		hpSlider.value = 0;

	}

	private void DifficultyShow ()
	{
		// Exact float comparisons: a value other than 1, 2 or 3 leaves the previous text and color
		// in place.
		if (difficultySlider.value == 1) {
			diffString = "easy";
			diffColor = Color.green;
		} else if (difficultySlider.value == 2) {
			diffString = "normal";
			diffColor = Color.yellow;
		} else if (difficultySlider.value == 3) {
			diffString = "hard";
			diffColor = Color.red;
		} 

		difficulty.text = diffString;
		difficulty.color = diffColor;

	}


}
