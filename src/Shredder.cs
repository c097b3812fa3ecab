using UnityEngine;

public class Shredder : MonoBehaviour {

    //Destroy anything that comes into its collider
    void OnTriggerEnter2D(Collider2D collider) {
        // Destroys any object entering its trigger, whatever its type.
        Destroy(collider.gameObject);
    }
}
