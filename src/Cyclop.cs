/*
 * Makes this attacker lock onto defenders it touches, passing the defender to Attackers.Attack and
 * starting the attack animation.
 */
using UnityEngine;

public class Cyclop : MonoBehaviour
{
    Animator anim;
    Attackers attacker;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        attacker = GetComponent<Attackers>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        GameObject obj = collider.gameObject;

        if (!obj.GetComponent<Defenders>())
        {
            return;
        }

        // Engages only defenders at or to the left of its own x, and never attacks the Bomb or
        // Bomb2 types.
        if (obj.transform.position.x <= transform.position.x && obj.GetComponent<Defenders>().typeOfDefender != "Bomb" && obj.GetComponent<Defenders>().typeOfDefender != "Bomb2")
        {
            anim.SetBool("isAttacking", true);
            attacker.Attack(obj);
        }
    }
}
