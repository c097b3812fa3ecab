/*
 * Controls an enemy that walks left each frame, strikes whatever target it has been given, and
 * reacts to slowing and aura effects. Start varies its speed randomly by up to five percent. It
 * also scales health by GameLoop.loop, or for hpScale attackers by the current wave, then pushes
 * the result into the Health component. Update reads health back from Health every frame and
 * applies the slowed look while slowCounter is positive. Public methods set the target and speed,
 * and trigger callbacks raise or restore damage.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class Attackers : MonoBehaviour
{
    float currentSpeed = 0.2f;
    float speedFactor;
    float slowedSpeed;

    public bool isMoving = true;
    public bool hasJump;

    GameObject currentTarget;

    Animator animator;

    public float damage;
    public float startDamage;

    AudioSource audioSource;
    public AudioClip attack;

    SpriteRenderer sprite;

    public string nameString;
    public string damageString;
    public float health;
    Health healthComp;
    public string special;

    public bool isFlying;
    public bool isHover;
    public bool hasSmash;
    private bool isSlowed;
    public bool isImmune;
    public float slowCounter;

    public bool hpScale;

    public float scaleFactor;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        healthComp = GetComponent<Health>();
        audioSource = GetComponent<AudioSource>();
        sprite = GetComponentInChildren<SpriteRenderer>();

        speedFactor = Random.Range(0.95f, 1.05f);

        // Fixed-health attackers multiply their base by the loop count, e.g. 10 health at loop 2
        // becomes 20. hpScale attackers get wave × scaleFactor × loop, e.g. wave 3, factor 2 and
        // loop 1 give 6. A floor of 1 keeps wave 0 from producing a zero-health attacker.
        if (!hpScale)
        {
            health = Mathf.Round(health * GameLoop.loop);
        }
        else
        {
            health = Mathf.Round((GameTimer.currentWave * scaleFactor) * GameLoop.loop);
            if (health == 0)
            {
                health = 1;
            }
        }

        healthComp.health = health;

        // The slowed speed is fixed from the speed at Start: with the default of 0.2 it is 0.2 ×
        // 0.6 = 0.12.
        slowedSpeed = currentSpeed * 0.6f;
        startDamage = damage;
    }

    // Update is called once per frame
    void Update()
    {
        health = healthComp.health;

        // slowCounter is a countdown in seconds; while it is positive the attacker counts as
        // slowed.
        if (slowCounter > 0f)
        {
            isSlowed = true;
            slowCounter -= Time.deltaTime;
        }
        else
        {
            isSlowed = false;
        }

        if (isMoving)
        {
            transform.Translate(Vector3.left * currentSpeed * Time.deltaTime);
        }

        // A destroyed target compares as false, so the attack and smash animations stop once the
        // target is gone.
        if (!currentTarget)
        {
            animator.SetBool("isAttacking", false);
            if (hasSmash)
            {
                animator.SetBool("isSmashing", false);
            }
        }

        if (!isImmune)
        {
            if (!animator.GetBool("isJumping"))
            {
                if (isSlowed && health > 0)
                {
                    animator.speed = 0.6f;
                    // Only a moving attacker is switched to the slowed speed, so an attacker at
                    // zero speed stays stopped.
                    if (currentSpeed != 0)
                        currentSpeed = slowedSpeed;
                    sprite.color = new Color(0.75f, 0.75f, 1f);
                }
                else
                {
                    animator.speed = 1f;
                    sprite.color = new Color(1f, 1f, 1f);
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        GhostAura aura = collider.GetComponent<GhostAura>();
        // The aura multiplies damage only while damage is below startDamage × aura. With base 10
        // and aura 1.5, the first overlap gives 15 and further overlaps do not stack.
        if ((aura)&&(damage < startDamage * aura.aura))
        {
            damage = damage * aura.aura;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        GhostAura aura = collider.GetComponent<GhostAura>();
        if (aura)
        {
            damage = startDamage;
        }
    }

    public void SetSpeed(float speed)
    {
        // While the jump animation is playing, the given speed is used unchanged; otherwise this
        // attacker's random speed factor is applied.
        if (hasJump) // jumping check
        {
            if (!animator.GetBool("isJumping"))
            {
                currentSpeed = speed * speedFactor;
            }
            else
            {
                currentSpeed = speed;
            }
        }
        else
            currentSpeed = speed * speedFactor;
    }

    public void StrikeCurrentTarget()
    {
        if (currentTarget)
        {
            Health health = currentTarget.GetComponent<Health>();
            if (health)
            {
                health.DealDamage(damage);
            }
        }
    }

    public void SmashCurrentTarget()
    {
        if (currentTarget)
        {
            Health health = currentTarget.GetComponent<Health>();
            if (health)
            {
                // A smash deals 1.5 times the current damage, e.g. 10 becomes 15.
                health.DealDamage(damage * 1.5f);
            }
        }
    }

    public void Attack(GameObject obj)
    {
        currentTarget = obj;
    }

    public void AttackSound()
    {
        if (!audioSource.isPlaying)
        {
            audioSource.clip = attack;
            audioSource.Play();
        }
    }

    public void StopMove()
    {
        isMoving = false;
    }
}
