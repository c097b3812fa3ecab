using UnityEngine;

public class OpenUrl : MonoBehaviour {

    public string url;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Button handler that opens the inspector-set url through the platform.
    /// </summary>
    public void OpenURL()
    {
        Application.OpenURL(url);
    }
}
