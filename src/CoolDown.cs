/*
 * Tracks a per-button cooldown taken from the defender prefab's coolDown, and shows it each frame
 * on a child slider and bar colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoolDown : MonoBehaviour
{
    Button button;

    public float cdValue;
    float cdBaseValue;

    public float scaledValue = 1f;

    Slider cdSlider;

    GameObject defenderPrefab;

    public string type;

    public int num;

    CoolDown[] cdArray;

    public bool isReady;

    CoolDownBarColor barColor;

    // Start is called before the first frame update
    void Start()
    {
        isReady = true;
        cdSlider = GetComponentInChildren<Slider>();
        button = GetComponent<Button>();
        defenderPrefab = button.defenderPrefab;
        barColor = GetComponentInChildren<CoolDownBarColor>();

        cdBaseValue = defenderPrefab.GetComponent<Defenders>().coolDown;
        // cdValue starts at the full base value, so the button is ready at once; setting it lower
        // starts a refill.
        cdValue = cdBaseValue;

        cdArray = FindObjectsOfType<CoolDown>();

        foreach (CoolDown c in cdArray)
        {
            type = defenderPrefab.GetComponent<Defenders>().typeOfDefender;
        }
    }

    // Update is called once per frame
    void Update()
    {
        CoolDownDisplay();
        CoolDownUpdate();
    }

    void CoolDownDisplay()
    {
        // The slider shows progress as a fraction: a base of 5 with cdValue 2.5 shows 0.5.
        scaledValue = cdValue / cdBaseValue;
        cdSlider.value = scaledValue;
    }

    void CoolDownUpdate()
    {
        

        if (cdValue < cdBaseValue)
        {
            barColor.color = new Color(0.2f, 0.15f, 0.10f);
            // Refills by elapsed seconds; the darker colour and isReady false hold until cdValue
            // reaches the base.
            cdValue += Time.deltaTime;
            isReady = false;
        }
        else
        {
            barColor.color = new Color(0.4f, 0.3f, 0.2f);
            isReady = true;
        }
    }
}
