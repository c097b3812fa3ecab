/*
 * Keeps a running score in static fields shared across scenes and shows it every frame. On Start
 * and through CheckHighScore it turns the points gained since the last conversion into gems and
 * reports the whole score to the social platform.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class Score : MonoBehaviour {

    public static float score;
    public Text scoreText;
    public Text highScoreText;
    public static float highScore;
    public static float waveScore;

	// Use this for initialization
	void Start () {
        waveScore = 0;

        //If you are on the first wave, reset your score.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 6 && GameLoop.loop == 1) {
            score = 0;
        }

        CheckHighScore();
    }
	
	// Update is called once per frame
	void Update () {
        scoreText.text = Mathf.RoundToInt(score).ToString();
	}

    /// <summary>
    /// Adds to both totals; waveScore is the part that UpdateGems later turns into gems.
    /// </summary>
    public void UpdateScore(float number) {
        score += number;
        waveScore += number;
    }

    public void CheckHighScore() {
        UpdateGems();
        Social.ReportScore(Mathf.RoundToInt(score), "LEADERBOARD_ID", success => { });
    }

    public void UpdateGems() {
        PlayerDataManager playerdataManager = FindObjectOfType<PlayerDataManager>();
        playerdataManager.AddGems(Mathf.RoundToInt(waveScore));
        // Cleared after conversion so the same points are not paid out twice.
        waveScore = 0;
        playerdataManager.Save();
    }
}
