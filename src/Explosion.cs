using UnityEngine;

public class Explosion : MonoBehaviour
{
    public float damage;

    /// <summary>
    /// Attackers inside the explosion take its damage.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<Attackers>())
        {
            collider.GetComponent<Health>().DealDamage(damage);
        }
    }
}
