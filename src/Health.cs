using UnityEngine;

public class Health : MonoBehaviour
{
    public float health;

    /// <summary>
    /// The object is removed once its health reaches 0 or below.
    /// </summary>
    public void DealDamage(float damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
