using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gold of a level, shown on its Text after each change.
/// </summary>
public class GoldDisplay : MonoBehaviour
{
    public enum Status { SUCCESS, FAILURE };

    public int gold;

    Text goldText;

    void Awake()
    {
        goldText = GetComponent<Text>();
        UpdateDisplay();
    }

    public void AddGold(int amount)
    {
        gold += amount;
        UpdateDisplay();
    }

    /// <summary>
    /// Spends the amount only when there is enough gold; otherwise nothing is spent.
    /// </summary>
    public Status UseStars(int amount)
    {
        if (gold >= amount)
        {
            gold -= amount;
            UpdateDisplay();
            return Status.SUCCESS;
        }
        return Status.FAILURE;
    }

    void UpdateDisplay()
    {
        goldText.text = gold.ToString();
    }
}
