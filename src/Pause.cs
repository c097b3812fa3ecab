/*
 * Toggles pause by switching Time.timeScale between 1 and 0, showing or hiding the pause menu and
 * swapping the button sprite, and exposes the state through the static isPaused flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

	public static bool isPaused;
	public Sprite baseImage;
	public Sprite pressedImage;
	public GameObject pauseMenu;
	public GameObject optionsMenu;


	private Image buttonImage;
	private AudioSource audioSource;


	// Use this for initialization
	void Start () {
		isPaused = false;
		pauseMenu.SetActive (false);
		buttonImage = GetComponent<Image> ();
		audioSource = GetComponent<AudioSource> ();
	}

	public void PauseGame(){
		// Any timeScale other than exactly 1 counts as paused, so the next call resumes at 1.
		if (Time.timeScale == 1) {
			isPaused = true;
			pauseMenu.SetActive (true);
			buttonImage.sprite = pressedImage;
			Time.timeScale = 0;
		} else {
			isPaused = false;
			pauseMenu.SetActive (false);
			buttonImage.sprite = baseImage;
			Time.timeScale = 1;
		}

	}

	public void OptionsMenu(){
		optionsMenu.SetActive (true);
	}

	public void PlaySound(){
		audioSource.Play ();
	}
}
