using UnityEngine;

public class SoundsVolume : MonoBehaviour {

    private AudioSource audioSource;
    public float volumeModifier = .5f;

	// Use this for initialization
	void Start () {
        audioSource = GetComponent<AudioSource>();
        SetVolume();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetVolume()
    {
        // For example, master 0.8 times modifier 0.5 gives 0.4.
        audioSource.volume = PlayerPrefsManager.GetMasterVolume() * volumeModifier;
    }
}
