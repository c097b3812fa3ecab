/*
 * While an Attackers object overlaps its trigger at or right of the stone's x, fires the
 * Animator's "isAttacked trigger" on every physics step of the overlap.
 */
using UnityEngine;

public class Stone : MonoBehaviour {

	private Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void OnTriggerStay2D(Collider2D collider){
		
		GameObject temp;
		temp = collider.gameObject;
		Attackers attacker = temp.GetComponent<Attackers> ();
		if (attacker) {
			if(attacker.transform.position.x>=transform.position.x) {
				animator.SetTrigger ("isAttacked trigger");
			}
		} else {
			return;
		}

	}




}
