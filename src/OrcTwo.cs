/*
 * Behaves like a plain attacker, except that the first Stone-carrying Defenders at or left of it
 * sets off a jump, guarded by hasJumped; after that, Stones are attacked like any other defender.
 */
using UnityEngine;

[RequireComponent(typeof(Attackers))]
public class OrcTwo : MonoBehaviour {

	private Animator anim;
	private Attackers attacker;
	/// <summary>
	/// Set on the first Stone jump and never cleared, so each instance jumps at most once.
	/// </summary>
	private bool hasJumped;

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

			// Before the jump, a Stone to the right of this x matches here and is neither jumped
			// nor attacked.
			if (temp.GetComponent<Stone> () && hasJumped == false) {

				if (temp.transform.position.x <= this.transform.position.x) {
					anim.SetTrigger ("jump trigger");
					anim.SetBool ("isJumping", true);
					hasJumped = true;
				}
					
			} else {

				if (temp.transform.position.x <= this.transform.position.x && temp.GetComponent<Defenders>().typeOfDefender != "Bomb" && temp.GetComponent<Defenders>().typeOfDefender != "Bomb2") {
					anim.SetBool ("isAttacking", true);
					anim.SetBool ("isJumping", false);
					attacker.Attack (temp);
				}
			}
		}

	}

	/// <summary>
	/// Clears the isJumping Animator flag; nothing in this class calls it.
	/// </summary>
	public void Jumpfalse(){
		anim.SetBool ("isJumping", false);
	}


}
