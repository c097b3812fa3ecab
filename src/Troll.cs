/*
 * When a collider carrying Defenders enters its trigger at or left of its own x, and that
 * defender's type is neither Bomb nor Bomb2, it sets the isAttacking animator flag and hands the
 * defender to Attackers.Attack; other colliders are ignored.
 */
using UnityEngine;

[RequireComponent(typeof (Attackers))]
public class Troll : MonoBehaviour {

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


    void OnTriggerEnter2D(Collider2D collider)
    {

        GameObject obj = collider.gameObject;

        if (!obj.GetComponent<Defenders>())
        {

            return;
        }

        if (obj.transform.position.x <= transform.position.x && obj.GetComponent<Defenders>().typeOfDefender != "Bomb" && obj.GetComponent<Defenders>().typeOfDefender != "Bomb2")
        {
             
            anim.SetBool("isAttacking", true);
            attacker.Attack(obj);
        }

    }
}
