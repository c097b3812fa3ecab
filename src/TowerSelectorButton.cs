/*
 * One button of a tower picker: clicking it toggles whether its defender goes into the loadout
 * held in ButtonManager.currentButtonArray, with at most four picks counted through the static
 * TowerSelector.nbSelected. Start finds every picker button, decides from
 * PlayerDataManager.unlockedDefenders whether this defender is unlocked, dims all buttons and
 * shows the gold cost. Each frame it re-dims unlocked buttons that are not selected and refreshes
 * the cost text, so selected buttons stay white.
 */
using UnityEngine;
using UnityEngine.UI;

public class TowerSelectorButton : MonoBehaviour {

    TowerSelectorButton[] selectorButtonArray;

    AudioSource audioSource;

    // allow drag and drop in editor:
    public GameObject defenderPrefab;

    Text costText;

    bool selected = false;

    ButtonManager buttonManager;

    public GameObject buttonPrefab;

    bool unlocked;

    PlayerDataManager playerData;

    Color baseColor;

    // Use this for initialization
    void Start () {

        selectorButtonArray = FindObjectsOfType<TowerSelectorButton>();

        audioSource = GetComponent<AudioSource>();

        costText = GetComponentInChildren<Text>();

        buttonManager = FindObjectOfType<ButtonManager>();

        playerData = FindObjectOfType<PlayerDataManager>();

        baseColor = costText.color;

        unlocked = false;

        // Must run before Set, which reads the unlocked flag of every button to pick its dim
        // color.
        isUnlocked();
        
        Set();

        UpdateText();
    }
	
	// Update is called once per frame
	void Update () {

        UpdateUnlock();
    }

    // cant use "void OnMouseClick" because it is a post-touch event
    // we want a pre-touch event.
    void OnMouseDown()
    {
        // Picks only when fewer than four are selected, this one is unlocked and no info screen is
        // open; e.g. with nbSelected at 4 a click on an unselected button does nothing, while a
        // click on a selected one drops the count to 3.
        if (TowerSelector.nbSelected < 4 && selected == false && unlocked == true && TowerSelector.infoScreenOn == false)
        {
            Select();
        }
        else if (selected == true && TowerSelector.infoScreenOn == false)
        {
            Unselect();
        }
    }
    
    // Set all buttons to dull state
    public void Set()
    {
        foreach (TowerSelectorButton selectorButton in selectorButtonArray)
        {
            if (selectorButton.unlocked == true)
            {
                selectorButton.GetComponentInChildren<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
            }
            else 
            {
                // Locked buttons get a darker, mostly transparent tint (alpha 0.2) instead of the
                // plain grey used for unlocked ones.
                selectorButton.GetComponentInChildren<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 0.2f);
            }

            selectorButton.selected = false;
        }
    }

    void Select()
    {
        audioSource.Play();
        GetComponentInChildren<SpriteRenderer>().color = Color.white;
        selected = true;
        TowerSelector.nbSelected++;
        buttonManager.currentButtonArray.Add(buttonPrefab);
    }

    void Unselect()
    {
        audioSource.Play();
        GetComponentInChildren<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
        selected = false;
        TowerSelector.nbSelected--;
        buttonManager.currentButtonArray.Remove(buttonPrefab);
    }

    void UpdateUnlock()
    {
        if (unlocked == true && selected == false)
        {
            GetComponentInChildren<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
        }

        UpdateText();
    }

    void UpdateText()
    {
        if (unlocked == true)
        {
            costText.text = defenderPrefab.GetComponent<Defenders>().goldCost.ToString();
            costText.color = baseColor;
        }
        else
        {
            // Locked cost text is hidden by full transparency; baseColor, captured in Start,
            // restores it.
            costText.color = new Color(0, 0, 0, 0);
        }
    }

    public void isUnlocked()
    {
        // Linear scan comparing defName with each unlocked name; it only ever sets the flag to
        // true.
        for (int i = 0; i < playerData.unlockedDefenders.Count; i++)
        {
            if (playerData.unlockedDefenders[i] == defenderPrefab.GetComponent<Defenders>().defName)
            {
                unlocked = true;
            }
        }
    }
}
