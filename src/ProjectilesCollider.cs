using UnityEngine;
  
public class ProjectilesCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter2D(Collider2D collider){
        

		GameObject temp = collider.gameObject;		
		Projectiles projectiles = temp.GetComponent<Projectiles>();

		// Any projectile entering this trigger is destroyed whatever its state.
		if (projectiles) {
			
			DestroyObject (collider.gameObject);
		}
	}
}
