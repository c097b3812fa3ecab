/*
 * On the first run, stores default volume and difficulty and marks the run as done. On later runs,
 * applies the saved master volume to the music manager if one is found.
 */
using UnityEngine;

public class SetStartVolume : MonoBehaviour {

    private MusicManager musicManager;
    private float firstRun;
    // Use this for initialization
    void Start () {
        firstRun = PlayerPrefsManager.GetFirstRun();

        // Zero takes the first-run path; SetFirstRun(1) keeps later starts out of it.
        if(firstRun == 0) {
            PlayerPrefsManager.SetMasterVolume(1f);
            PlayerPrefsManager.SetDifficulty(2);
            PlayerPrefsManager.SetFirstRun(1f);
        } else {
            musicManager = FindObjectOfType<MusicManager>();
            if (musicManager) {
                float volume = PlayerPrefsManager.GetMasterVolume();
                musicManager.ChangeVolume(volume);
            }
        }
	}

    // Update is called once per frame
    void Update() {

    }
}
