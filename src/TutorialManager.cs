/*
 * Runs the tutorial as a numbered step sequence held in the static state, reset to 0 in Start
 * along with Button.selectedDefender. Each frame UpdateText shows the message for the step and
 * UpdateArrow points the arrow at the next target. Steps advance in four ways: NextState through
 * the on-screen button, UpdateArrow when the expected defender is selected, Update when the lane
 * spawner has no children or a defender was removed, and TutorialDefenderSpawner after a paid
 * placement. Reaching 22 hands control to LevelManager.TutorialEnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {

    /// <summary>
    /// Steps run 0 to 22 and are also advanced by TutorialDefenderSpawner after placements, so its
    /// values must stay in step with CheckState there.
    /// </summary>
    public static int state;
	public int debugState;

    Text text;
    GameObject arrow;
    AudioSource audioSource;
    Spawner myLaneSpawner;
    GameObject defenderParent;

    /// <summary>
    /// Read by TutorialForwardButton each frame to show or hide the next-step button.
    /// </summary>
    public static bool buttonActive;

    LevelManager lvlManager;

    // Use this for initialization
    void Start () {

        lvlManager = FindObjectOfType<LevelManager>();

        if (lvlManager != null)
        {
            print("Level Manager Found");
        }

        state = 0;

        text = GetComponentInChildren<Text>();

        audioSource = GetComponent<AudioSource>();

        arrow = GameObject.Find("Tutorial Arrow");

        myLaneSpawner = FindObjectOfType<Spawner>();

        defenderParent = GameObject.Find("Defenders");

        if (defenderParent != null)
        {
            print("Def Parent found");
        }

        Button.selectedDefender = null;

    }

    // Update is called once per frame
    void Update () {

        UpdateText();

        UpdateArrow();

        print(state);

        // If have killed all the invaders and are at proper state, go to next step
        if (myLaneSpawner.transform.childCount <= 0 && state == 8)
        {

            // Step 8, and step 15 below, waits for the spawner to have no child objects left,
            // meaning every invader under it is gone.
            state++;
        }

        if (myLaneSpawner.transform.childCount <= 0 && state == 15)
        {

            state++;

        }

        // If have destroyed a tower, go to next step
        if (defenderParent.transform.childCount < 4 && state == 18)
        {
            // Four defenders are placed at steps 3, 4, 7 and 13, so dropping below four children
            // means one was removed, e.g. by the shovel.
            print("destroy detected");
            state++;
        }


        // If the current states do not require a user action, Activate the "next step button"
        if (
                state == 0 || state == 1    ||
                state == 5                  ||
                state == 9  || state == 10  || state == 11  ||
                state == 14 || state == 16  ||
                state == 19 || state == 20  || state == 21
           ){
            // This list must match the one in NextState: a step here with no match there shows a
            // button that does nothing, and a step only there gets no button to reach it.
            buttonActive = true;
        }
        else 
        {
            buttonActive = false;
        }
	}

    // Display next Tutorial Text
    public void NextState()
    {

        // Only steps that wait for the player to read advance here; the sound plays only when the
        // step actually changes.
        if (state == 0 || state == 1 || 
            state == 5       || 
            state == 9 || state == 10 || state == 11 ||
            state == 14 || state == 16 || 
            state == 19 || state == 20 || state == 21 
            )
        {
            PlaySound();
            state++;
        }
    }

    
    private void UpdateText()
    {

        if (state == 0)
        {
            text.text = "Welcome to Sanctuary Defense!";
        }
        else if (state == 1)
        {
            text.text = "You must defend the lands against the invaders.";
        }
        else if (state == 2)
        {
            text.text = "Start by selecting the gold vein.";
        }
        else if (state == 3 )
        {
            text.text = "Place the gold vein to gather some gold.";
        }
        else if (state == 4)
        {
            text.text = "Perfect!  Now build another one when able.";
        }
        else if (state == 5)
        {
            text.text = "The more you have, the more gold!";
        }
        else if (state == 6)
        {
            text.text = "Now select the basic defense tower.";
        }
        else if (state == 7 )
        {
            text.text = "Build the tower when able, an invader is coming!";
        }
        else if (state == 8)
        {
            text.text = "Let's see the result of your defense.";
        }
        else if (state == 9 )
        {
            text.text = "You've defended yourself against an attacker!";
        }
        else if (state == 10)
        {
            text.text = "You also have access to a stronger tower.";
        }
        else if (state == 11)
        {
            text.text = "This one is pure defense to slow down invaders.";
        }
        else if (state == 12 || state == 13)
        {
            // Steps 12 and 13 share text; 12 waits for GraveStone to be selected in UpdateArrow,
            // 13 for placement at (8, 4).
            text.text = "Go ahead and build it.";
        }
        else if (state == 14 || state == 15)
        {
            text.text = "As you will see, it can be useful.";
        }
        else if (state == 16)
        {
            text.text = "You can also remove a tower if needed.";
        }
        else if (state == 17)
        {
            text.text = "Select the shovel.";
        }
        else if (state == 18)
        {
            text.text = "Select a tower to destroy it.";
        }
        else if (state == 19)
        {
            text.text = "You have learned the basics of the game.";
        }
        else if (state == 20)
        {
            text.text = "As you play you will unlock new towers and enemies.";
        }
        else if (state == 21)
        {
            text.text = "You are ready to go try by yourself!";

            // Runs on every frame while state stays 21, not just once.
            Achievements achv = FindObjectOfType<Achievements>();
            achv.TutorialEnd();
        }
        else if (state == 22)
        {
            // Step 22 keeps the last text and calls LevelManager.TutorialEnd on each frame it
            // stays there.
            lvlManager.TutorialEnd();
        }

    }

    public void PlaySound()
    {
        audioSource.Play();
    }

    private void UpdateArrow()
    {
        if (state < 2)
        {
            // (-5, 0, 0) is the arrow's parking spot for steps with no target; steps 9 and 16 have
            // no branch, so it stays where step 8 or 15 left it.
            arrow.transform.position = new Vector3(-5, 0, 0);
        }
        else if (state == 2) 
        {
            arrow.transform.position = new Vector3(4, 5, 0);

            // Advancing here happens after UpdateText already ran this frame, so the next step's
            // text shows on the following frame.
            if (Button.selectedDefender && Button.selectedDefender.GetComponent<Defenders>().typeOfDefender == "GoldMine")
            {
                state++;
            }
        }
        else if (state == 3)
        {
            // Rotation 90 is used when pointing at a grid cell and 0 for the selection steps at y
            // 5; rotation persists until a later branch resets it.
            arrow.transform.rotation = Quaternion.Euler(0, 0, 90);
            arrow.transform.position = new Vector3(2, 4, 0);
        }
        else if (state == 4)
        {
            arrow.transform.rotation = Quaternion.Euler(0, 0, 90);
            arrow.transform.position = new Vector3(3, 4, 0);
        }
        else if (state == 5) 
        {
            arrow.transform.position = new Vector3(-5, 0, 0);
        }
        else if (state == 6)
        {
            arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
            arrow.transform.position = new Vector3(1, 5, 0);

            if (Button.selectedDefender && Button.selectedDefender.GetComponent<Defenders>().typeOfDefender == "ArrowTower")
            {
                state++;
            }
        }
        else if (state == 7)
        {
            arrow.transform.rotation = Quaternion.Euler(0, 0, 90);
            arrow.transform.position = new Vector3(4, 4, 0);
        }
        else if (state == 8)
        {
            arrow.transform.position = new Vector3(-5, 0, 0);
        }
        else if (state == 10)
        {
            arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
            arrow.transform.position = new Vector3(2, 5, 0);
        }
        else if (state == 11)
        {
            arrow.transform.position = new Vector3(3, 5, 0);
        }
        else if (state == 12)
        {
            arrow.transform.position = new Vector3(3, 5, 0);
            
            if (Button.selectedDefender && Button.selectedDefender.GetComponent<Defenders>().typeOfDefender == "GraveStone")
            {
                state++;
            }
            
        }
        else if (state == 13)
        {
            arrow.transform.rotation = Quaternion.Euler(0, 0, 90);
            arrow.transform.position = new Vector3(9, 4, 0);
        }
        else if (state == 14 || state == 15)
        {
            arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
            arrow.transform.position = new Vector3(-5, 0, 0);
        }
        else if (state == 17)
        {
            arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
            arrow.transform.position = new Vector3(5.1f, 5, 0);

            // The shovel is recognised by GameObject name here, whereas TutorialDefenderSpawner
            // checks its tag.
            if (Button.selectedDefender && Button.selectedDefender.name == "Shovel")
            {
                state++;
            }
        }
        else if (state == 18)
        {        
            arrow.transform.rotation = Quaternion.Euler(0, 0, 90);
            arrow.transform.position = new Vector3(9, 4, 0);
        }
        else if (state == 19)
        {
            arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
            arrow.transform.position = new Vector3(-5, 0, 0);
        }
    }

}
