/*
 * Moves right each frame while isMoving and, on hitting an Attackers object with health left,
 * deals damage, turns invisible and stops, then destroys itself once its hit sound finishes.
 */
using UnityEngine;

public class Projectiles : MonoBehaviour {

	public float speed = 1f;
	public float damage = 5f;
	public bool isMoving;
	public bool AntiAir;
	public bool badAntiAir;

	private AudioSource audioSource;
	private SpriteRenderer sprite;
	   
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		sprite = GetComponentInChildren<SpriteRenderer> ();
		isMoving = true;
	}

	// Update is called once per frame
	void Update () {
		if (isMoving) {
			transform.Translate (Vector3.right * speed * Time.deltaTime);
		}
	}
	void OnTriggerEnter2D(Collider2D collider){
		
		
		GameObject temp = collider.gameObject;
		Attackers attackers = temp.GetComponent<Attackers>();
		Health health = temp.GetComponent<Health>();

		
		if (attackers && isMoving && attackers.health > 0) {
			audioSource.Play ();
			// Against flying attackers, AntiAir deals six times the damage (5 becomes 30) and
			// badAntiAir half (5 becomes 2.5); AntiAir wins if both are set.
			if (attackers.isFlying) {
				if (AntiAir) {
					health.DealDamage (damage * 6);
				} else if (badAntiAir) {
					health.DealDamage (damage * 0.5f);
				}else{
					health.DealDamage (damage);
				}
			} else {
				health.DealDamage (damage);
			}
			sprite.color = new Color (1, 1, 1, 0);
			// Clearing isMoving stops movement and blocks further hits during the delay before
			// destruction.
			isMoving = false;
			Invoke ("DestroyObject", audioSource.clip.length);
		}
 
	}

	void DestroyObject(){
		Destroy (this.gameObject);
	}
}
