using UnityEngine;

public class storeWindow : MonoBehaviour {

	public GameObject window;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Shows the panel set in the inspector; HideWindow hides it again.
	/// </summary>
	public void ShowWindow(){
		window.SetActive (true);
	}

	public void HideWindow(){
		window.SetActive (false);
	}
}
