using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Other scripts set color, and it is pushed to the Image every frame.
/// </summary>
public class CoolDownBarColor : MonoBehaviour
{
    Image image;
    public Color color;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        image.color = color;
    }
}
