/*
 * Reports achievement progress to the social platform, with one public method per achievement and
 * no state of its own. Most methods report 100 percent progress through Unity's Social API, which
 * marks a standard achievement complete. Two methods instead add one step to an incremental
 * achievement through the Google Play Games platform instance. Every call passes an empty
 * callback, so success or failure is ignored. Awake keeps a single persistent instance across
 * scene loads, so other scripts can reach it with FindObjectOfType.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class Achievements : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this);

        // FindObjectsOfType counts this object too, so a count above one means an instance already
        // exists; the newcomer destroys itself and the first one survives.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void TutorialEnd()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_TUTORIAL_END", 100.0f, delegate(bool success) {
        });
    }

    public void FiveWaves()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_FIVE_WAVES", 100.0f, delegate(bool success) {});
    }

    public void TenWaves()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_TEN_WAVES", 100.0f, delegate(bool success) {});
    }

    public void FifteenWaves()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_FIFTEEN_WAVES", 100.0f, delegate(bool success) {});
    }

    public void TwentyWaves()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_TWENTY_WAVES", 100.0f, delegate(bool success) {});
    }

    public void TwentyFiveWaves()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_TWENTY_FIVE_WAVES", 100.0f, delegate(bool success) {});
    }

    public void TwentyNineWaves()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_TWENTY_NINE_WAVES", 100.0f, delegate(bool success) {});
    }

    public void Patron()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_PATRON", 100.0f, delegate(bool success) {});
    }

    public void Ressourceful()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_RESSOURCEFUL", 100.0f, delegate(bool success) {});
    }

    public void SanctuaryDefender()
    {
        // Adds one step per call rather than setting a percentage, so repeated calls build up
        // toward the achievement's step total.
        PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_SANCTUARY_DEFENDER", 1, delegate(bool success) {});
    }

    public void Guardian()
    {
        PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_GUARDIAN", 1, delegate(bool success) {});
    }

    public void CloseOne()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_CLOSE_ONE", 100.0f, delegate(bool success) {});
    }

    public void Demon()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_DEMON", 100.0f, delegate(bool success) {});
    }

    public void Gold()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_GOLD", 100.0f, delegate(bool success) {});
    }
}
