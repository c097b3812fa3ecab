/*
 * Shows a translucent white border over the selected defender button, or at a fixed spot when the
 * shovel is chosen, and makes the sprite fully transparent when nothing is selected.
 */
using UnityEngine;

public class SelectionBorder : MonoBehaviour {

    private SpriteRenderer sprite;
	// Use this for initialization
	void Start () {
        sprite = GetComponentInChildren<SpriteRenderer>();
        // Hidden until a selection exists.
        sprite.color = new Color(0, 0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
        if(Button.selectedDefender) {
            sprite.color = new Color(1, 1, 1, 0.65f);
            if (!Button.selectedButton.GetComponent<Button>().isShovel)
            {
                transform.position = Button.selectedButton.transform.position;
            }
            else
            {
                transform.position = new Vector3(5.1f, 6.5f, 0);
                print("shovel selected");
            }
        } else {
            sprite.color = new Color(0, 0, 0, 0);
        }
    }
}
