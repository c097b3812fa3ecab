/*
 * Shows a reward popup offering gems worth 5% of the current score, with a floor of 50, and grows
 * the window from its starting scale each frame. Reward plays a rewarded ad and grants the bonus;
 * CloseWindow dismisses the popup without granting it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreReward : MonoBehaviour {

    public GameObject window;
    private AdManager ad;
    private PlayerDataManager playerData;
    public Text rewardText;
    private AudioSource audioSource;
    private float currentScore;
    private Score scoreObj;
    private Vector3 scale;

	// Use this for initialization
	void Start () {
        Score score = FindObjectOfType<Score>();
        ad = FindObjectOfType<AdManager>();
        playerData = FindObjectOfType<PlayerDataManager>();
        audioSource = GetComponent<AudioSource>();

        currentScore = Score.score;
        // Example: a score of 2000 rounds to 100 and is shown as is, while a score of 800 gives
        // 40, which is below the floor, so 50 is shown.
        if (Mathf.RoundToInt(currentScore*0.05f) > 50) {
            rewardText.text = Mathf.RoundToInt(currentScore * 0.05f).ToString();
        }
        else {
            rewardText.text = "50";
        }

        // Converts this wave's points into gems before the player picks an option; this is
        // separate from the bonus paid in Reward.
        score.UpdateGems();
        
    }
	
	// Update is called once per frame
	void Update () {
        // Grows only while all three axes are below 1; scale starts at zero and rises by deltaTime
        // on each axis.
        if(transform.localScale.x < 1) {
            if(transform.localScale.y < 1) {
                if(transform.localScale.z < 1) {
                    scale.x += Time.deltaTime;
                    scale.y += Time.deltaTime;
                    scale.z += Time.deltaTime;
                    transform.localScale = scale;
                }
            }
        }
	}

    public void CloseWindow() {
        audioSource.Play();
        window.SetActive(false);
    }

    public void Reward() {
        audioSource.Play();
        ad.RewardAd();

        if (Mathf.RoundToInt(currentScore * 0.05f) > 50) {
            playerData.AddGems(Mathf.RoundToInt(currentScore * 0.05f));
        }
        else {
            playerData.AddGems(50);
        }
        playerData.Save();
        
        window.SetActive(false);
    }
}
