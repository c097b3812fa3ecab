/*
 * Keeps gems, unlocked defender names and the no-ads flag across scenes, saving them as JSON to
 * playerData.dat under persistentDataPath and restoring them in Awake.
 */
using System.Collections.Generic;
using System;
using System.IO;

public class PlayerDataManager : UnityEngine.MonoBehaviour
{
	public int gems;
	public List<string> unlockedDefenders;
	public bool noAds;

	// Use this for initialization
	void Awake ()
	{
		DontDestroyOnLoad (this);
		// A later copy destroys its own GameObject so one instance survives, but the rest of Awake
		// still runs, so the copy also calls BaseDefenders and Load.
		if (FindObjectsOfType(this.GetType()).Length > 1) {
			Destroy (this.gameObject);
		}
		// The base names are added before Load; when the save file exists, Load replaces the whole
		// list with the saved one.
		BaseDefenders ();
		Load ();
	}

	void Start () {
		
	}

	void Update () {
		

	}
	       
	private void BaseDefenders(){
		unlockedDefenders.Add ("Gold Vein");
		unlockedDefenders.Add ("Arrow Tower");
		unlockedDefenders.Add ("Canon Tower");
		unlockedDefenders.Add ("Greater Arrow Tower");
		unlockedDefenders.Add ("Greater Canon Tower");
		unlockedDefenders.Add ("Gold Mine");
		unlockedDefenders.Add("Stone");
		unlockedDefenders.Add("Wall");
		unlockedDefenders.Add("Scout Tower");
	}

	public void AddGems(int addedGems){
		gems += addedGems;
	}

	/// <summary>
	/// No lower bound: removing more than is held makes gems negative.
	/// </summary>
	public void RemoveGems(int removedGems){
		gems -= removedGems;
	}

	public void NoAds(){
		noAds = true;
	}

	public void Save(){
		PlayerData data = new PlayerData ();
		data.gems = gems;
		data.noAds = noAds;
		// Assigns the same list reference, not a copy.
		data.unlockedDefenders = unlockedDefenders;
        
		File.WriteAllText (UnityEngine.Application.persistentDataPath + "/playerData.dat", UnityEngine.JsonUtility.ToJson (data));
		UnityEngine.Debug.Log ("Saving");

	}
	public void Load(){
		// Without a file, every field keeps its current value.
		if (File.Exists (UnityEngine.Application.persistentDataPath + "/playerData.dat")) {
			string json = File.ReadAllText (UnityEngine.Application.persistentDataPath + "/playerData.dat");
			PlayerData data = UnityEngine.JsonUtility.FromJson<PlayerData> (json);

			gems = data.gems;
			noAds = data.noAds;
			unlockedDefenders = data.unlockedDefenders;
			UnityEngine.Debug.Log("Loading");
		}
	}

	[Serializable]
	class PlayerData {
		public int gems;
		public List<string> unlockedDefenders;
		public bool noAds;
	}
}
