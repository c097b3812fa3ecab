/*
 * Drives a gallery and shop screen for defenders. It previews one defender prefab at a time under
 * the scene object named Defender, fills the info texts, and lets the player spend gems to unlock
 * the previewed defender. The next and previous handlers step a wrapping index, swap the preview
 * and add a particle effect. Unlocking records the name in PlayerDataManager, charges gems,
 * reports achievements, refreshes a TowerSelector if one exists, and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefenderInfo : MonoBehaviour
{
    public GameObject lockButton;
    PlayerDataManager playerData;

    public GameObject[] defenderArray;
    GameObject defenderParent;

    public GameObject particle;

    AudioSource audioSource;

    int currentIndex = 0;

    public Text costText;
    public Text nameText;
    public Text role;
    public Text damage;
    public Text health;
    public Text cooldown;
    public Text range;
    public Text special;
    public Text gemCost;

    public Text gems;

    int currentGems;

    Defenders currentDefender;

    // Start is called before the first frame update
    void Start()
    {
        defenderParent = GameObject.Find("Defender");
        audioSource = GetComponent<AudioSource>();
        playerData = FindObjectOfType<PlayerDataManager>();
        currentGems = playerData.gems;
        Defender();
    }

    // Update is called once per frame
    void Update()
    {
        currentGems = playerData.gems;
        gems.text = currentGems.ToString();
    }

    public void UnlockDefender()
    {
        // Requires strictly more gems than the cost; with gems equal to the cost nothing happens.
        if (currentDefender.gemCost < playerData.gems)
        {
            audioSource.Play();

            Achievements ach = FindObjectOfType<Achievements>();

            // Every unlock except the Scout Tower reports Patron; unlocking the Magic Tower also
            // reports Ressourceful.
            if (currentDefender.defName != "Scout Tower")
            {
                ach.Patron();
            }

            // Adds the name to the list that Defenders.CheckLockState searches, so copies spawned
            // later show as unlocked.
            playerData.unlockedDefenders.Add(currentDefender.defName);
            playerData.RemoveGems(currentDefender.gemCost);

            if (currentDefender.defName == "Magic Tower")
            {
                ach.Ressourceful();
            }

            TowerSelector tower = FindObjectOfType<TowerSelector>();
            if(tower)
                tower.ResetUnlocked();

            lockButton.SetActive(false);



            // Saves only after both the unlocked list and the gem count have changed.
            playerData.Save();
        }
    }

    void Particles()
    {
        GameObject tempSquare = Instantiate(particle, defenderParent.transform.position, Quaternion.identity);
        tempSquare.transform.parent = defenderParent.transform;
    }

    void Defender()
    {
        // Instantiate runs the spawned defender's Awake, so its lockState is already set when
        // UpdateInfo reads it.
        GameObject tempSquare = Instantiate(defenderArray[currentIndex], defenderParent.transform.position, Quaternion.identity);

        Defenders deInfo = tempSquare.GetComponent<Defenders>();

        UpdateInfo(deInfo);

        Body body = deInfo.GetComponentInChildren<Body>();
        // Raises the body sprite's sorting order so the preview draws above sprites with a lower
        // order.
        body.GetComponent<SpriteRenderer>().sortingOrder = 10;

        tempSquare.transform.localScale = defenderParent.transform.localScale;
        tempSquare.transform.parent = defenderParent.transform;

        // Kept for UnlockDefender, which unlocks whichever defender is currently previewed.
        currentDefender = deInfo;
    }

    public void NextDefender()
    {
        audioSource.Play();
        DestroyCurrent();
        currentIndex++;

        CheckIndex();
        Defender();
        Particles();
    }

    public void PreviousDefender()
    {
        audioSource.Play();
        DestroyCurrent();
        currentIndex--;

        CheckIndex();
        Defender();
        Particles();
    }

    void DestroyCurrent()
    {
        if (FindObjectOfType<Defenders>())
        {
            // The scene-wide check only guards the call; the object destroyed is the first
            // Defenders found under this object.
            Defenders tempDefender = GetComponentInChildren<Defenders>();
            Destroy(tempDefender.gameObject);
        }
    }

    void CheckIndex()
    {
        // Wraps both ways, e.g. with eight defenders, -1 becomes 7 and 8 becomes 0.
        if (currentIndex < 0)
        {
            currentIndex = defenderArray.Length - 1;
        }
        if (currentIndex > defenderArray.Length - 1)
        {
            currentIndex = 0;
        }
    }

    void UpdateInfo(Defenders def)
    {
        if (def.lockState == "Unlocked")
        {
            lockButton.SetActive(false);
        }
        else
        {
            lockButton.SetActive(true);
        }

        nameText.text = def.defName;

        // Bombs and gold mines are put into their isFull or isInactive animation state for the
        // preview.
        if (def.defName == "Bomb" || def.defName == "Greater Bomb")
        {
            Animator animator = def.GetComponent<Animator>();
            animator.SetBool("isFull", true);
        }

        if(def.defName == "GoldMine" || def.defName == "GoldMine2" || def.defName == "GoldMine3")
        {
            Animator animator = def.GetComponent<Animator>();
            animator.SetBool("isInactive", true);
        }
        costText.text = def.goldCost.ToString();
        role.text = def.role;
        damage.text = def.damage.ToString();
        health.text = def.health.ToString();
        // Shows the cooldown with its unit, e.g. 5 reads "5 seconds".
        cooldown.text = (def.coolDown.ToString()) + " seconds";
        range.text = def.range;
        special.text = def.special;
        gemCost.text = def.gemCost.ToString();
    }
}
