/*
 * Controls a 2D player. Update reads input, sets animator flags, starts dashes and handles jumps,
 * while FixedUpdate applies horizontal speed and refreshes the ground and ceiling box checks.
 * Collisions and triggers subtract life, apply knockback and respawn at Checkpoint, and the Damage
 * flag blocks further hits until a coroutine clears it. canMove is shared with disparo and with
 * the dash, which clear it so FixedUpdate stops overwriting the velocity they set. When life drops
 * below 1, velocity is zeroed and the component disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Movimiento : MonoBehaviour
{
    public bool canMove = true;
    private disparo shoot;
    [Header("Movimiento")]
    public Rigidbody2D rgb;
    public float speed = 15f;
    public float jumpForce = 4f;
    public float jumpTime = 0.4f;
    public float jumpTimeDelay;
    public float impulse;
    public bool isGrounded;
    public float horizontal;
    public bool inTop;

    public bool jump;
    private int direccion = 1;
    public LayerMask queEsSuelo;

    public Transform GroundCntrl;
    public Transform TopCntrl;
    public Vector3 CajaGround;
    public Vector3 CajaTop;

    [Header("Dash")]
    public float dashSpeed = 9f;
    public float dashRecoverSpeed = 4f;
    public float dashDelay = 0.7f;
    /// <summary>
    /// Multiplies the horizontal speed in FixedUpdate; nothing in this class changes it from 1.
    /// </summary>
    private float dash = 1f;
    private bool isDashing;
    private bool canDash = true;
    private float delay;
    public float dashingTime;

    /// <summary>
    /// Gravity scale captured in Awake and restored when a dash ends.
    /// </summary>
    private float baseGravity;

    [Header("Animacion")]
    public Animator animator;
    private float velY;

    [Header("Feedback de daño")]
    public float fuerzaGolpe;
    /// <summary>
    /// While true, further hits from traps, enemies and deathboxes are ignored; DamageDelay or
    /// DeathboxDelay sets it back to false.
    /// </summary>
    public bool Damage;
    public bool DeathboxDamage;

    [Header("Checkpoint")]
    public int life;
    public Vector2 Checkpoint;
    public Vector2 Carpa;

    [Header("Sonidos")]
    public AudioSource audioSource;
    public AudioSource caminarSource;
    public AudioClip muerte;
    public AudioClip salto;
    public AudioClip spin;
    public AudioClip caminar;
    [Header("Particulas")]
    public ParticleSystem JumpParticle;
    public ParticleSystem Dashparticle;
    [Header("Teclas")]
    public controles controles;


    void Awake()
    {
        // The spawn position is the first respawn point, until a Checkpoint trigger or CheckPoint
        // replaces it.
        Checkpoint = this.transform.position;
        controles = GetComponent<controles>();
        // Takes the first ParticleSystem found on this object or its children as the jump effect.
        JumpParticle = GetComponentInChildren<ParticleSystem>();
        rgb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        baseGravity = rgb.gravityScale;
    }

    // Update is called once per frame
    void Update()
    {
        horizontal = Input.GetAxisRaw("Horizontal");

        // The footstep source is muted through its volume rather than stopped, so it is audible
        // only while moving on the ground with control.
        if (horizontal != 0 && isGrounded && canMove)
        {
            caminarSource.volume = 1;
        }
        else if (horizontal == 0)
        {
            caminarSource.volume = 0;
        }
        else if (!isGrounded || !canMove)
        {
            caminarSource.volume = 0;
        }

        if (horizontal > 0)
        {
            direccion = 1;
        }
        else if (horizontal < 0)
        {
            direccion = -1;
        }

        animator.SetBool("inDash", isDashing);
        animator.SetBool("inGround", isGrounded);
        animator.SetBool("Jump", jump);

        velY = rgb.velocity.y;
        animator.SetFloat("velY", velY);

        animator.SetInteger("vida", life);

        // Below 1 life the player stops, and this component disables itself, so Update and
        // FixedUpdate no longer run.
        if (life < 1)
        {
            rgb.velocity = Vector2.zero;
            this.enabled = false;
        }

        if (Input.GetKeyDown(KeyCode.LeftShift) && canDash)
        {
            StartCoroutine(DashMovement());
        }

        JumpMovement();

        // Landing outside a dash brings gravity back to 1 after the 0.6 or 1.2 set during jumps.
        if (isGrounded && !isDashing)
        {
            rgb.gravityScale = 1f;
        }
    }

    private void FixedUpdate()
    {
        if (canMove)
        {
            if (rgb.velocity.x != 0 && horizontal != 0)
            {
                animator.SetFloat("mov", 1f);
            }
            else
            {
                animator.SetFloat("mov", 0f);
            }

            Vector2 velocity = rgb.velocity;
            // With dash at 1, speed 15 and the default 0.02 s fixed step, full input gives 15 ×
            // 0.02 × 10 = 3 units per second.
            velocity.x = horizontal * speed * dash * Time.fixedDeltaTime * 10;
            rgb.velocity = velocity;


            Vector2 directionScale = transform.localScale;
            // Facing flips by setting the local x scale to ±1; zero input keeps the last facing.
            if (horizontal < 0f)
            {
                directionScale.x = -1;
            }
            else if (horizontal > 0f)
            {
                directionScale.x = 1;
            }
            transform.localScale = directionScale;

            // Clears a leftover dash flag once movement is under control again; since dash stays
            // 1, the second condition always holds.
            if (isDashing && dash <= 1f)
            {
                isDashing = false;
            }
        }
        // Runs even without control, so the grounded and ceiling states stay current during
        // dashes, knockback and reloads.
        isGrounded = Physics2D.OverlapBox(GroundCntrl.position, CajaGround, 0f, queEsSuelo);
        inTop = Physics2D.OverlapBox(TopCntrl.position, CajaTop, 0f, queEsSuelo);
    }

    /// <summary>
    /// Traps cost 10 life and enemy collisions cost 5, each with knockback and a 1 s window of
    /// ignored hits.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Trap") && !Damage)
        {
            Damage = true;
            life -= 10;
            aplicarGolpe();
            audioSource.PlayOneShot(muerte);
            StartCoroutine(DamageDelay());
        }
        if (collision.collider.CompareTag("enemigo") && !Damage)
        {
            Damage = true;
            life -= 5;
            aplicarGolpe();
            audioSource.PlayOneShot(muerte);
            StartCoroutine(DamageDelay());
        }
        // A deathbox costs 20. For example, life 30 drops to 10, and the player is knocked back,
        // then moved to Checkpoint after 0.5 s; life 20 drops to 0 and gets knockback only. Its
        // window is 0.5 s and it also raises DeathboxDamage.
        if (collision.gameObject.CompareTag("Deathbox") && life > 0 && !Damage)
        {
            Damage = true;
            DeathboxDamage = true;
            life -= 20;
            if (life > 0)
            {
                StartCoroutine(golpeDeathbox());
            }
            else if (life <= 0)
            {
                aplicarGolpe();
            }
            audioSource.PlayOneShot(muerte);
            StartCoroutine(DeathboxDelay());
        }
    }

    /// <summary>
    /// FixedUpdate's overlap box sets isGrounded again on its next step.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Ground"))
        {
            isGrounded = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Checkpoint"))
        {
            Checkpoint = this.transform.position;
        }

        // Enemy triggers cost 25, more than enemy collisions.
        if (collision.CompareTag("enemigo") && !Damage)
        {
            Damage = true;
            life -= 25;
            aplicarGolpe();
            audioSource.PlayOneShot(muerte);
            StartCoroutine(DamageDelay());
        }
        // A medkit is used only below 100 life; at full life it stays in the scene.
        if (collision.CompareTag("botiquin") && life < 100)
        {
            life = 100;
            Destroy(collision.gameObject);
        }
    }

    /// <summary>
    /// Zeroes gravity and sets a flat velocity of direccion × dashSpeed, which holds because
    /// canMove is false. After dashingTime, gravity and control return, and the next dash is
    /// allowed only dashDelay seconds later.
    /// </summary>
    private IEnumerator DashMovement()
    {
        audioSource.PlayOneShot(spin);
        Dashparticle.Play();
        canMove = false;
        isDashing = true;
        canDash = false;
        jump = false;
        rgb.velocity = Vector2.zero;
        rgb.gravityScale = 0f;
        rgb.velocity = new Vector2(direccion * dashSpeed, 0.0f);
        yield return new WaitForSeconds(dashingTime);
        isDashing = false;
        rgb.gravityScale = baseGravity;
        canMove = true;
        yield return new WaitForSeconds(dashDelay);
        canDash = true;
    }
    private void JumpMovement()
    {
        // A jump can start only with ground under the box and no ceiling above. It lowers gravity
        // to 0.6 and adds an upward impulse.
        if (Input.GetKeyDown(controles.Jump) && isGrounded && !inTop)
        {
            rgb.gravityScale = 0.6f;
            JumpParticle.Play();
            rgb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
            jumpTimeDelay = jumpTime;
            jump = true;
            audioSource.PlayOneShot(salto);
        }

        if (Input.GetKey(controles.Jump) && jump == true)
        {
            // While the key is held, vertical speed is pinned at jumpForce for up to jumpTime
            // seconds (0.4 by default), so longer presses go higher; after that, gravity rises to
            // 1.2.
            if (jumpTimeDelay > 0)
            {
                // Vector2.up × jumpForce also zeroes x; FixedUpdate sets x again on its next step.
                rgb.velocity = Vector2.up * jumpForce;
                jumpTimeDelay -= Time.deltaTime;
            }
            else
            {
                rgb.gravityScale = 1.2f;
                jump = false;
            }
        }

        // Releasing the key or touching a ceiling ends the boost at once.
        if (Input.GetKeyUp(controles.Jump) || inTop)
        {
            rgb.gravityScale = 1.2f;
            jump = false;
        }
    }


    /// <summary>
    /// Pushes away from the current horizontal motion: moving left (x &lt; 0) pushes up and right,
    /// otherwise up and left. Control returns after 0.5 s in WaitAndLand.
    /// </summary>
    public void aplicarGolpe()
    {
        canMove = false;
        animator.SetBool("daño", true);
        Vector2 dir;
        if (rgb.velocity.x < 0)
        {
            dir = new Vector2(1, 1);
        }
        else
        {
            dir = new Vector2(-1, 1);
        }
        rgb.AddForce(dir * fuerzaGolpe);
        StartCoroutine(WaitAndLand());
    }

    private IEnumerator WaitAndLand()
    {
        yield return new WaitForSeconds(0.5f);
        canMove = true;
        animator.SetBool("daño", false);
    }

    private IEnumerator golpeDeathbox()
    {
        aplicarGolpe();
        yield return new WaitForSeconds(0.5f);
        this.transform.position = Checkpoint;
        rgb.velocity = Vector2.zero;
    }

    private IEnumerator DamageDelay()
    {
        yield return new WaitForSeconds(1);
        Damage = false;
    }
    private IEnumerator DeathboxDelay()
    {
        yield return new WaitForSeconds(0.5f);
        DeathboxDamage = false;
        Damage = false;
    }

    /// <summary>
    /// Draws the ground and ceiling boxes in the editor, at the same spots the OverlapBox checks
    /// use.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(GroundCntrl.position, CajaGround);
        Gizmos.DrawWireCube(TopCntrl.position, CajaTop);
    }
}
