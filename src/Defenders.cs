/*
 * Holds a defender's cost, stats and descriptive text, and pays out goldAmount through GoldDisplay
 * when AddGold is called. In Awake it marks itself unlocked if its name is in the player's saved
 * list.
 */
using UnityEngine;

public class Defenders : MonoBehaviour
{
    public int goldCost = 50;
    public int goldAmount = 25;

    GoldDisplay goldDisplay;

    public string typeOfDefender;

    public string defName;
    public string role;
    public float damage;
    public float health;
    public float coolDown = 5f;
    public string range;
    public string special;
    public int gemCost;
    public string lockState;

    Health healthComp;

    PlayerDataManager playerData;

    void Awake()
    {
        playerData = FindObjectOfType<PlayerDataManager>();
        CheckLockState();
    }

    void Start()
    {
        goldDisplay = FindObjectOfType<GoldDisplay>();
        healthComp = GetComponent<Health>();
        // Overwrites the serialized health with the Health component's value.
        health = healthComp.health;
    }

    public void AddGold()
    {
        // Does nothing when no GoldDisplay exists in the scene.
        if (goldDisplay)
        {
            goldDisplay.AddGold(goldAmount);
        }
    }

    void CheckLockState()
    {
        // With no matching name, lockState keeps its serialized value.
        for (int i = 0; i < playerData.unlockedDefenders.Count; i++)
        {
            if (playerData.unlockedDefenders[i] == defName)
            {
                lockState = "Unlocked";
            }
        }
    }
}
