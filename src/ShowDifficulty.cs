/*
 * Reads the saved difficulty on Start and writes its label and colour into the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDifficulty : MonoBehaviour {

    public Text difficulty;
    string diffString;
    Color diffColor;
    float diff;

    // Use this for initialization
    void Start() {
        difficulty = GetComponent<Text>();
        diff = PlayerPrefsManager.GetDifficulty();
        // Values 1, 2 and 3 map to Easy, Normal and Hard; any other value leaves diffString null
        // and diffColor at the default Color, which is fully transparent black.
        if (diff == 1) {
            diffString = "(Easy)";
            diffColor = Color.green;
        } else if (diff == 2) {
            diffString = "(Normal)";
            diffColor = Color.yellow;
        } else if (diff == 3) {
            diffString = "(Hard)";
            diffColor = Color.red;
        }
        difficulty.text = diffString;
        difficulty.color = diffColor;
    }

    // Update is called once per frame
    void Update() {

    }
}
