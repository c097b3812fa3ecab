/*
 * Handles defender placement and shovel removal during the tutorial. A click on this object, only
 * while Time.timeScale is exactly 1, becomes a world point rounded to a grid cell and is accepted
 * only if CheckState allows that cell for the current TutorialManager.state. The defender's
 * cooldown must then be ready and its gold cost paid through GoldDisplay.UseStars before it is
 * spawned under the Defenders parent and the tutorial advances. Separately, DestroyCheck runs
 * every frame and removes the defender on the cell under the pointer when the shovel is selected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialDefenderSpawner : MonoBehaviour
{

    public Camera myCamera;

    GameObject defenderParent;

    GoldDisplay goldDisplay;

    Defenders[] currentDefendersArray;

    public GameObject particles;


    AudioSource audioSource;
    /// <summary>
    /// Indexed by role: 0 placement, 1 refusal for cooldown or gold, 2 destruction and DeathSound.
    /// </summary>
    public AudioClip[] clips = new AudioClip[3];

    // Use this for initialization
    void Start()
    {

        defenderParent = GameObject.Find("Defenders");

        audioSource = GetComponent<AudioSource>();

        goldDisplay = FindObjectOfType<GoldDisplay>();

        // Falls back to a fresh empty parent so spawned defenders always have one to attach to.
        if (!defenderParent)
        {

            defenderParent = new GameObject("Defenders");
        }

    }

    // Update is called once per frame
    void Update()
    {
        DestroyCheck();
    }

    void OnMouseDown()
    {
        if (Time.timeScale == 1)
        {
            // reference to class Button , in the variable selectedDefender
            Vector2 rawWorldPos = CalculateWorldPointOfMouseClick();

            Vector2 gridPos = SnapToGrid(rawWorldPos);

            GameObject selectedDefender = Button.selectedDefender;

            if (CheckState(gridPos) == true && selectedDefender.tag == "Defender")
            {

                int cost = selectedDefender.GetComponent<Defenders>().goldCost;
                if (SearchCoolDown(selectedDefender).isReady == true)
                {
                    if (goldDisplay.UseStars(cost) == GoldDisplay.Status.SUCCESS)
                    {
                        SearchCoolDown(selectedDefender).cdValue = 0f;

                        Instantiate(particles, gridPos, Quaternion.identity);
                        var newDefender = Instantiate(Button.selectedDefender, gridPos, Quaternion.identity);
                        newDefender.transform.parent = defenderParent.transform;
                        // Placement advances the tutorial: 3 to 4, 4 to 5, 7 to 8 or 13 to 14, the
                        // only states CheckState accepts.
                        TutorialManager.state++;
                        audioSource.clip = clips[0];
                        audioSource.Play();
                    }
                    else
                    {
                        audioSource.clip = clips[1];
                        audioSource.Play();
                    }
                }
                else
                {
                    audioSource.clip = clips[1];
                    audioSource.Play();
                }
            }
        }
    }

    Vector2 SnapToGrid(Vector2 rawWorldPos)
    {

        // Mathf.RoundToInt rounds to nearest and halves to even: (2.4, 3.6) gives (2, 4), and 2.5
        // gives 2.
        float newX = Mathf.RoundToInt(rawWorldPos.x);
        float newY = Mathf.RoundToInt(rawWorldPos.y);

        return new Vector2(newX, newY);
    }

    Vector2 CalculateWorldPointOfMouseClick()
    {

        // Each component should not be Mathf.RoundToInt, else problem !!!!!
        float mouseX = Input.mousePosition.x;
        float mouseY = Input.mousePosition.y;
        // Distance from the camera used for the conversion; the z of the result is dropped when it
        // becomes a Vector2.
        float distanceToBackground = 10f;

        Vector3 mousePos = new Vector3(mouseX, mouseY, distanceToBackground);

        Vector2 worldPos = myCamera.ScreenToWorldPoint(mousePos);

        return worldPos;
    }


   public void DeathSound()
    {
        audioSource.clip = clips[2];
        audioSource.Play();
    }

    // return the cooldown matching the type of the defender, or null if none
    CoolDown SearchCoolDown(GameObject def)
    {
        CoolDown[] temp = FindObjectsOfType<CoolDown>();

        for (int i = 0; i < temp.Length; i++)
        {
            // Matches the CoolDown whose type string equals the defender's typeOfDefender and
            // returns the first one found.
            if (temp[i].type == def.GetComponent<Defenders>().typeOfDefender)
            {
                return temp[i];
            }
        }

        return null;
    }

    // destroy the defender under the mouse when the shovel is selected
    void DestroyCheck()
    {
        if (Time.timeScale == 1)
        {
            // reference to class Button , in the variable selectedDefender
            Vector2 rawWorldPos = CalculateWorldPointOfMouseClick();

            Vector2 gridPos = SnapToGrid(rawWorldPos);

            GameObject selectedDefender = Button.selectedDefender;

            // Polled every frame; GetMouseButtonDown(0) limits removal to the frame the button
            // goes down, and exact equality works because placed defenders sit on integer cells
            // from SnapToGrid. Every defender on that cell is removed.
            currentDefendersArray = FindObjectsOfType<Defenders>();

            foreach (Defenders defender in currentDefendersArray)
            {
                if (defender.transform.position.x == gridPos.x)
                {
                    if (defender.transform.position.y == gridPos.y)
                    {
                        if (Input.GetMouseButtonDown(0) && selectedDefender.tag == "Shovel")
                        {
                            Instantiate(particles, gridPos, Quaternion.identity);
                            audioSource.clip = clips[2];
                            audioSource.Play();
                            Destroy(defender.gameObject);
                            print("Destroying");
                        }
                    }
                }
            }
        }
    }

    bool CheckState(Vector2 pos)
    {
        // One allowed cell per placement state; exact float equality holds because pos comes from
        // SnapToGrid. Any other state or cell is refused silently, with no sound.
        if (TutorialManager.state == 3 && pos.x == 1 && pos.y == 4)
        {
            return true;
        }
        else if (TutorialManager.state == 4 && pos.x == 2 && pos.y == 4)
        {
            return true;
        }
        else if (TutorialManager.state == 7 && pos.x == 3 && pos.y == 4)
        {
            return true;
        }
        else if (TutorialManager.state == 13 && pos.x == 8 && pos.y == 4)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
