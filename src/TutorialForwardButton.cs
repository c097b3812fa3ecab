using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the next-step button whenever TutorialManager allows it. The skip button appears only
/// while the tutorial-played flag is still 0.
/// </summary>
public class TutorialForwardButton : MonoBehaviour {

    public GameObject tutoButton;
    public GameObject skipButton;

    LevelManager lvlManager;

	// Use this for initialization
	void Start () {

        lvlManager = FindObjectOfType<LevelManager>();

        // If tuto hasn't been played, display both buttons.  Else, hide skipButton
        if (PlayerPrefsManager.GetTutorialPlayed() == 0)
        {
            skipButton.SetActive(true);
        }
        else
        {
            skipButton.SetActive(false);
        }
	
	}
	
	// Update is called once per frame
	void Update () {

        if (TutorialManager.buttonActive == true)
        {
            tutoButton.SetActive(true);
        }
        else 
        {
            tutoButton.SetActive(false);
        }
	}

    // Mark the tutorial as played and start the game
    public void Skip()
    {
        // Stored first so the skip button stays hidden on later visits.
        PlayerPrefsManager.SetTutorialPlayed(1);
        lvlManager.PlayGameDirect();
    }

}
