/*
 * Starts an attack on Defenders objects that enter this trigger, using the Animator and Attackers
 * that Start takes from the same object.
 */
using UnityEngine;

public class NecroSummon : MonoBehaviour {

	private Animator anim;
	private Attackers attacker;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		attacker = GetComponent<Attackers> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void OnTriggerEnter2D(Collider2D collider){

		GameObject temp;
		temp = collider.gameObject;
		if (!temp.GetComponent<Defenders> ()) {
			return;

		} else {

			// Only targets at or left of this x are attacked, and the "Bomb" and "Bomb2" types
			// never are.
			if (temp.transform.position.x <= this.transform.position.x && temp.GetComponent<Defenders>().typeOfDefender != "Bomb" && temp.GetComponent<Defenders>().typeOfDefender != "Bomb2") {
				anim.SetBool ("isAttacking", true);
				attacker.Attack (temp);
			} 
		}

	}

}
