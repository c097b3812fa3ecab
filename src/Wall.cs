using UnityEngine;

/// <summary>
/// Holds no state or logic, since Start and Update are empty.
/// </summary>
public class Wall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
