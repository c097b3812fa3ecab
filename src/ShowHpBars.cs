using UnityEngine;
using UnityEngine.UI;

public class ShowHpBars : MonoBehaviour {

    public Slider hpSlider;

    // Use this for initialization
    void Start() {
        // Slider starts at the stored show-hp value.
        hpSlider.value = PlayerPrefsManager.GetShowHp();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Writes the slider's current value to the stored show-hp setting.
    /// </summary>
    public void ChangeValue() {
        PlayerPrefsManager.SetShowHp(hpSlider.value);

    }
}
