/*
 * Drives a gallery screen that shows one attacker prefab at a time under the scene object named
 * Attacker, along with its name, damage, difficulty-scaled health and special text. Start reads
 * the saved difficulty, labels it and spawns the first entry. The next and previous handlers play
 * a sound, destroy the shown attacker, step the index with wrap-around, spawn the new attacker and
 * add a particle effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackerInfo : MonoBehaviour
{
    public GameObject[] attackerArray;
    GameObject attackerParent;

    public GameObject particle;

    AudioSource audioSource;

    int currentIndex = 0;

    public Text nameText;
    public Text damage;
    public Text health;
    public Text special;
    public Text difficultyText;
    string diffString;
    Color diffColor;

    float difficulty;

    // Start is called before the first frame update
    void Start()
    {
        attackerParent = GameObject.Find("Attacker");
        audioSource = GetComponent<AudioSource>();
        difficulty = PlayerPrefsManager.GetDifficulty();

        DifficultyShow();
        Attacker();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Particles()
    {
        GameObject tempSquare = Instantiate(particle, attackerParent.transform.position, Quaternion.identity);
        tempSquare.transform.parent = attackerParent.transform;
    }

    void Attacker()
    {
        // Instantiate runs Awake but not Start, so UpdateInfo reads the prefab's serialized health
        // before the spawned attacker's Start rescales it.
        GameObject tempSquare = Instantiate(attackerArray[currentIndex], attackerParent.transform.position, Quaternion.identity);

        Attackers atkInfo = tempSquare.GetComponent<Attackers>();

        UpdateInfo(atkInfo);

        tempSquare.transform.localScale = attackerParent.transform.localScale;
        tempSquare.transform.parent = attackerParent.transform;
    }

    public void NextAttacker()
    {
        audioSource.Play();
        DestroyCurrent();
        currentIndex++;

        CheckIndex();
        Attacker();
        Particles();
    }

    public void PreviousAttacker()
    {
        audioSource.Play();
        DestroyCurrent();
        currentIndex--;

        CheckIndex();
        Attacker();
        Particles();
    }

    void DestroyCurrent()
    {
        if (FindObjectOfType<Attackers>())
        {
            Attackers tempAttacker = FindObjectOfType<Attackers>();
            Destroy(tempAttacker.gameObject);
        }
    }

    void DifficultyShow()
    {
        // Difficulty 1, 2 and 3 map to easy/green, normal/yellow and hard/red; any other value
        // leaves the label text and colour at their defaults.
        if (difficulty == 1f)
        {
            diffString = "easy";
            diffColor = Color.green;
        }
        else if (difficulty == 2f)
        {
            diffString = "normal";
            diffColor = Color.yellow;
        }
        else if (difficulty == 3f)
        {
            diffString = "hard";
            diffColor = Color.red;
        }

        difficultyText.text = diffString;
        difficultyText.color = diffColor;
    }

    void CheckIndex()
    {
        // Wraps both ways: with five attackers, index -1 becomes 4 and index 5 becomes 0.
        if (currentIndex < 0)
        {
            currentIndex = attackerArray.Length - 1;
        }
        if (currentIndex > attackerArray.Length - 1)
        {
            currentIndex = 0;
        }
    }

    void UpdateInfo(Attackers atker)
    {
        nameText.text = atker.nameString;
        damage.text = atker.damageString;

        // Shows health scaled by difficulty: a base of 20 reads 15 on easy, 20 on normal and 25 on
        // hard.
        if (difficulty == 1f)
        {
            health.text = (atker.health * 0.75f).ToString();
        }
        else if (difficulty == 3f)
        {
            health.text = (atker.health * 1.25f).ToString();
        }
        else if (difficulty == 2f)
        {
            health.text = atker.health.ToString();
        }
        
        special.text = atker.special;

        // Stops the preview so its Update does not walk it to the left across the display.
        atker.StopMove();

        
    }
}
