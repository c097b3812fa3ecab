/*
 * Turns a defender into a one-shot mine. Start copies the Defenders damage into a hidden Explosion
 * child, and a living ground attacker entering the trigger starts the exploding animation. Explode
 * then reveals the explosion, plays the sound and removes the bomb.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    Animator animator;
    AudioSource audioSource;

    public GameObject explosion;
    public float damage;

    Defenders defender;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
        defender = GetComponent<Defenders>();
        damage = defender.damage;

        explosion.GetComponent<Explosion>().damage = damage;
        explosion.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        GameObject tempGO = collider.gameObject;

        // Non-attackers, flying attackers and hovering attackers pass over without setting it off.
        if ((!tempGO.GetComponent<Attackers>()) || (tempGO.GetComponent<Attackers>().isFlying) || (tempGO.GetComponent<Attackers>().isHover))
        {
            return;
        }
        else
        {
            if (tempGO.GetComponent<Health>().health > 0)
            {
                animator.SetTrigger("isExploding Trigger");
            }
        }
        
    }

    public void Explode()
    {
        explosion.SetActive(true);
        audioSource.Play();
        // Destruction waits for the clip length so the explosion sound is not cut off along with
        // the object.
        Invoke("DestroyObject", audioSource.clip.length);
    }

    public void DestroyObject()
    {
        DestroyObject(gameObject);
    }
}
