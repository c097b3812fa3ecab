using UnityEngine;

public class WinScreen : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Both achievements are reported every time the win screen loads. An Achievements object
        // must be in the scene.
        Achievements achv = FindObjectOfType<Achievements>();
        achv.SanctuaryDefender();
        achv.TwentyNineWaves();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
