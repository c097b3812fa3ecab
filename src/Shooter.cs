using UnityEngine;

public class Shooter : MonoBehaviour {

    public GameObject projectile;
    public GameObject gun;
    GameObject projectileParent;
    private Animator animator;
    private Spawner myLaneSpawner;
    private AudioSource audioSource;
    public AudioClip shoot;
    private Defenders defender;
    public int range;
    public float damage;

    // Use this for initialization
    void Start() {
        animator = GetComponent<Animator>();
        projectileParent = GameObject.Find("Projectiles");
        audioSource = GetComponent<AudioSource>();
        defender = GetComponent<Defenders>();
        damage = defender.damage;
        // Sets damage on the prefab, so every projectile spawned afterwards carries this
        // defender's damage.
        projectile.GetComponent<Projectiles>().damage = damage;

        // Created if the scene lacks it, so Fire always has a parent.
        if (!projectileParent) {
            projectileParent = new GameObject("Projectiles");
        }

        SetMyLaneSpawner();
    }

    // Update is called once per frame
    void Update() {
        //Check to see if attacker is in lane or behind barrier
        //If attacker exists, animator will signal "Fire".
        if (isAttackerAheadInLane()) {
            animator.SetBool("isAttacking", true);
        } else {
            animator.SetBool("isAttacking", false);
        }
    }

    //Find the Spawner for the lane you are in.
    void SetMyLaneSpawner() {
        Spawner[] spawnerArray = FindObjectsOfType<Spawner>();
        foreach (Spawner laneSpawner in spawnerArray) {
            // Lanes are matched by exact y equality; the first match wins, and with none the
            // defender never attacks.
            if (laneSpawner.transform.position.y == transform.position.y) {
                myLaneSpawner = laneSpawner;
                return;
            }
        }
    }

    //If an attacker is in your lane, return true.
    bool isAttackerAheadInLane() {
        if (myLaneSpawner) {
            if (myLaneSpawner.transform.childCount <= 0) {
                return false;
            }

            // Attackers are the children of the lane's spawner.
            foreach (Transform attacker in myLaneSpawner.transform) {
                if (attacker.transform.position.x > transform.position.x) {
                    // Attackers at or past x 9.9 are ignored.
                    if(attacker.transform.position.x < 9.9f) {
                        // Range is measured along x, e.g. a defender at x 2 with range 3 reacts to
                        // attackers between 2 and 5.
                        if(attacker.transform.position.x - transform.position.x < range) {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Signalled through the animator; spawns the projectile at the gun under the Projectiles
    /// object.
    /// </summary>
    void Fire() {
        audioSource.clip = shoot;
        audioSource.Play();
        GameObject newProjectile = Instantiate(projectile);
        newProjectile.transform.parent = projectileParent.transform;
        newProjectile.transform.position = gun.transform.position;
    }
}
