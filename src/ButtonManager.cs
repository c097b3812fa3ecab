/*
 * Builds the defender button row from the prefabs in currentButtonArray and adds a shovel under
 * the scene object named Shovel. It can tear the row down again by tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    public List<GameObject> currentButtonArray = new List<GameObject>();

    public int nbSelected;

    ButtonManager buttonParent;
    GameObject shovelParent;

    public GameObject shovel;

    // Start is called before the first frame update
    void Start()
    {
        buttonParent = GetComponent<ButtonManager>();
        shovelParent = GameObject.Find("Shovel");
    }

    // Update is called once per frame
    void Update()
    {
        nbSelected = TowerSelector.nbSelected;
    }

    public void SetLayout()
    {
        int i;
        for (i = 0; i < currentButtonArray.Count; i++)
        {
            GameObject tempButton = Instantiate(currentButtonArray[i], buttonParent.transform.position, Quaternion.identity);
            tempButton.transform.parent = buttonParent.transform;
            // Each button is offset from the manager by i + 1 on x and 6 on y, so the first sits
            // at x + 1 and the third at x + 3.
            tempButton.transform.position += new Vector3(i + 1, 6, 0);
        }

        GameObject tempShovel = Instantiate(shovel, new Vector3(5.11f, 5.88f, 0f), Quaternion.identity);
        tempShovel.transform.parent = shovelParent.transform;
        tempShovel.transform.position = shovelParent.transform.position;

    }

    public void ResetButtonLayout()
    {
        // Removal finds buttons by the DefenderButton tag, so it clears only objects that carry
        // that tag.
        GameObject[] tempButtons = GameObject.FindGameObjectsWithTag("DefenderButton");
        foreach (GameObject b in tempButtons)
        {
            Destroy(b);
        }
    }
}
