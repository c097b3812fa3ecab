/*
 * Runs the pre-game tower selection screen. It pauses time, lays out one button per prefab in a
 * grid, and enables the start button only while exactly four towers are chosen. The static
 * nbSelected is reset here and read every frame, and DoneSelecting resumes time and hides the
 * selector. It also shifts the selector panels along z, opens and closes an info panel tracked by
 * the static infoScreenOn, and asks every selector button to refresh its unlocked state.
 */
using UnityEngine;
using UnityEngine.UI;

public class TowerSelector : MonoBehaviour {

    public static int nbSelected;
    public GameObject selectorWindow, selectorButtons, button, showHidebutton, info;
    public static bool infoScreenOn;
    private AudioSource audioSource;
    private bool showHide;
    GameObject parent;
    public GameObject[] buttonsArray;
    
    // Use this for initialization
    void Start() {
        audioSource = GetComponent<AudioSource>();
        parent = GameObject.Find("Selector Buttons");
        // Game time stays frozen until DoneSelecting restores a time scale of 1.
        Time.timeScale = 0;
        nbSelected = 0;
        SetButtons();
    }

    // Update is called once per frame
    void Update() {
        // Checked every frame, so the start button hides again if the count moves away from four.
        if(nbSelected == 4) {
            button.SetActive(true);
        } else {
            button.SetActive(false);
        }
    }

    public void DoneSelecting() {
        if(nbSelected == 4) {
            audioSource.Play();
            Time.timeScale = 1;
            selectorWindow.SetActive(false);
            selectorButtons.SetActive(false);
            showHidebutton.SetActive(false);
        }       
    }

    void SetButtons() {
        

        // Buttons fill columns of three, top to bottom, 1.32 units apart, starting 4.5 above the
        // parent. For example, index 4 lands in column 2, second row, at offset (3.5, 3.18).
        // Indices of 15 or more get no offset and stay at the parent position.
        for(int i = 0; i < buttonsArray.Length; i++) {
            GameObject newButton = Instantiate(buttonsArray[i], parent.transform.position, Quaternion.identity);
            newButton.transform.parent = parent.transform;

            //Column 1
            if(i < 3) {
                newButton.transform.position += new Vector3(2f, 4.5f - (i * 1.32f), 0);
            }

            //Column 2
            else if(i > 2 && i < 6) {
                newButton.transform.position += new Vector3(3.5f, 4.5f - ((i-3)* 1.32f), 0);
            }

            //Column 3
            else if(i > 5 && i < 9) {
                newButton.transform.position += new Vector3(5f, 4.5f - ((i - 6) * 1.32f), 0);
            }

            //Column 4
            else if(i > 8 && i < 12) {
                newButton.transform.position += new Vector3(6.5f, 4.5f - ((i - 9)* 1.32f), 0);
            }

            //Column 5
            else if(i > 11 && i < 15) {
                newButton.transform.position += new Vector3(8f, 4.5f - ((i - 12) * 1.32f), 0);
            }
        }
    }

    public void ShowHide() {
        if(!showHide) {
            audioSource.Play();
            // Shifts both panels 20 units along z; the next call shifts them back by the same
            // amount, so they return to their starting positions.
            selectorButtons.transform.position += new Vector3(0, 0, -20);
            selectorWindow.transform.position += new Vector3(0, 0, -20);
            showHide = true;
        } else {
            audioSource.Play();
            selectorButtons.transform.position += new Vector3(0, 0, 20);
            selectorWindow.transform.position += new Vector3(0, 0, 20);
            showHide = false;
        }
    }

    public void ShowInfo() {
        audioSource.Play();
        infoScreenOn = true;
        info.SetActive(true);
    }

    public void HideInfo() {
        audioSource.Play();
        infoScreenOn = false;
        // Explosion particle objects are destroyed when the info panel closes.
        ExplosionParticles[] explosionArray = FindObjectsOfType<ExplosionParticles>();
        foreach(ExplosionParticles explosion in explosionArray) {
            DestroyObject(explosion.gameObject);
        }
        info.SetActive(false);
    }

    public void ResetUnlocked() {
        TowerSelectorButton[] buttonArray = FindObjectsOfType<TowerSelectorButton>();
        foreach(TowerSelectorButton button in buttonArray) {
            button.isUnlocked();
        }
    }
}
