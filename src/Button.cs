/*
 * Handles one defender button in the build bar. It shows the prefab's gold cost and turns that
 * cost red when the player cannot afford it. A click records the prefab and the button in two
 * static fields shared by every button. Clicks are ignored unless time runs at normal speed, and
 * in the Tutorial scene only the defender allowed at the current TutorialManager state can be
 * picked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Button : MonoBehaviour
{
    public GameObject defenderPrefab;

    GoldDisplay goldDisplay;
    Button[] buttonArray;
    /// <summary>
    /// Static, so there is one selection across all buttons, and selecting any button overwrites
    /// it.
    /// </summary>
    public static GameObject selectedDefender;

    public static GameObject selectedButton;

    Text costText;

    AudioSource audioSource;

    public bool isShovel;

    bool isTutorial;

    // Start is called before the first frame update
    void Start()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Tutorial")
        {
            isTutorial = true;
        }
        else
        {
            isTutorial = false;
        }
        goldDisplay = FindObjectOfType<GoldDisplay>();
        buttonArray = FindObjectsOfType<Button>();
        audioSource = GetComponent<AudioSource>();

        // Every button starts dimmed to grey; Select later sets the chosen one to white.
        foreach (Button b in buttonArray)
        {
            b.GetComponentInChildren<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f);
        }

            costText = GetComponentInChildren<Text>();
        

        // A button with no Text child logs a warning and leaves costText null, which
        // GoldCostDisplay checks for.
        if (!costText)
        {
            Debug.LogWarning(name + " has no cost");
            return;
        }
        costText.text = defenderPrefab.GetComponent<Defenders>().goldCost.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        GoldCostDisplay();
    }

    void OnMouseDown()
    {
        // Reacts only at a time scale of exactly 1, so clicks during a pause or slowdown do
        // nothing.
        if (Time.timeScale == 1f)
        {
            foreach (Button b in buttonArray)
            {
                b.GetComponentInChildren<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f);
            }
            if (!isTutorial) Select();
            else if (isTutorial)
            {
                TutorialSelect();
            }
        }
        
    }

    void GoldCostDisplay()
    {
        if (costText)
        {
            if (defenderPrefab.GetComponent<Defenders>().goldCost > goldDisplay.gold)
            {
                costText.color = Color.red;
            }
            else
                costText.color = Color.yellow;
        }
    }

    void Select()
    {
        audioSource.Play();
        GetComponentInChildren<SpriteRenderer>().color = Color.white;
        selectedDefender = defenderPrefab;
        selectedButton = this.gameObject;
    }

    void TutorialSelect()
    {
        // States 2 to 4 allow the gold mine, 6 and 7 the arrow tower, 12 the gravestone, and 17
        // and 18 the shovel, which is matched by prefab name.
        if (TutorialManager.state >= 2 && TutorialManager.state < 5 && defenderPrefab.GetComponent<Defenders>().typeOfDefender == "GoldMine")
        {
            Select();
        }
        if (TutorialManager.state == 6 || TutorialManager.state == 7)
        {
            if (defenderPrefab.GetComponent<Defenders>().typeOfDefender == "ArrowTower")
            {
                Select();
            }
        }
        if (TutorialManager.state == 12 || TutorialManager.state == 12)
        {
            if (defenderPrefab.GetComponent<Defenders>().typeOfDefender == "GraveStone")
            {
                Select();
            }
        }
        if (TutorialManager.state == 17 || TutorialManager.state == 18)
        {
            if (defenderPrefab.name == "Shovel")
            {
                Select();
            }
        }
    }
}
