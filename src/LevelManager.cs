using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public void LoadLevel(string name)
    {
        SceneManager.LoadScene(name);
    }

    /// <summary>
    /// Build index 6 is the first game level.
    /// </summary>
    public void PlayGameDirect()
    {
        SceneManager.LoadScene(6);
    }

    public void TutorialEnd()
    {
        PlayerPrefsManager.SetTutorialPlayed(1);
        PlayGameDirect();
    }
}
