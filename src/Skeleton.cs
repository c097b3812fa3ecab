/*
 * Starts an attack on a defender that enters this trigger when the defender is at or left of this
 * attacker, skipping defenders of type Bomb or Bomb2.
 */
using UnityEngine;

public class Skeleton : MonoBehaviour {
    
    private Animator anim;
    private Attackers attacker;
    
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
        attacker = GetComponent<Attackers>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D collider) {
        GameObject obj = collider.gameObject;
       
        // Colliders without a Defenders component are ignored.
        if (!obj.GetComponent<Defenders>()) {
            return;
        }
        
        if (obj.transform.position.x <= transform.position.x && obj.GetComponent<Defenders>().typeOfDefender != "Bomb" && obj.GetComponent<Defenders>().typeOfDefender != "Bomb2") {
            anim.SetBool("isAttacking", true);
            attacker.Attack(obj);
        }
    }
}
