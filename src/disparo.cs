/*
 * Handles shooting and reloading for the player. Update takes the facing from Movimiento, fires a
 * bullet prefab while ammo remains, and starts a timed reload that refills balas to municion.
 * Shooting and reloading clear canShoot and Movimiento's canMove, and their coroutines hand both
 * back. Nothing happens while Movimiento.jump is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class disparo : MonoBehaviour
{
    [Header("Variables de disparo")]
    public float velocidadDisparo;
    /// <summary>
    /// A value of 1 fires toward +x and -1 toward -x; 0 also fires toward +x.
    /// </summary>
    public int lookingLeft = 1;
    private float horizontal;
    public Movimiento mov;
    public Rigidbody2D player;

    //municion
    [Header("Municion")]
    public GameObject prefabBalas;
    public int municion = 5;
    public int balas;
    public float ReloadTime = 1.6f;
    public bool recargando;
    public bool canShoot = true;

    [Header("Teclas")]
    public KeyCode TeclaDisparo = KeyCode.K;
    public KeyCode TeclaRecarga = KeyCode.L;

    [Header("Audios")]
    public AudioSource audioSource;
    public AudioClip balaClip;
    public AudioClip reloadClip;

    [Header("Particulas")]
    public ParticleSystem Shotparticle;

    [Header("Animacion")]
    public GameObject reloadFlash;
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        balas = municion;
        player = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        mov = GetComponent<Movimiento>();
    }

    // Update is called once per frame
    void Update()
    {
        // Skips aiming, reloading and firing while a jump boost is active.
        if (mov.jump)
        {
            return;
        }

        horizontal = mov.horizontal;
        // Input above 0 but no more than 0.1 keeps the previous facing, while any negative input
        // switches to -1.
        if (horizontal > 0.1f)
        {
            lookingLeft = 1;
        }
        else if (horizontal < 0f)
        {
            lookingLeft = -1;
        }

        // A reload starts only when not already reloading, short of a full magazine, free to shoot
        // and on the ground.
        if (Input.GetKeyDown(TeclaRecarga) && !recargando && balas < municion && canShoot && mov.isGrounded)
        {
            Reload();
        }

        if (Input.GetKeyDown(TeclaDisparo) && balas > 0 && canShoot)
        {
            Shooting();
        }
    }

    /// <summary>
    /// Each shot spawns a bullet at the player's position, sends it at velocidadDisparo along the
    /// facing, spends one bullet and locks firing until ShotAnim ends.
    /// </summary>
    public void Shooting()
    {
        audioSource.PlayOneShot(balaClip);
        Shotparticle.Play();
        canShoot = false;
        StartCoroutine(ShotAnim());

        GameObject bala = Instantiate(prefabBalas);
        bala.transform.position = transform.position;

        Rigidbody2D rgb = bala.GetComponent<Rigidbody2D>();

        if (lookingLeft == 1 || lookingLeft == 0)
        {
            rgb.velocity = new Vector2(velocidadDisparo, 0);
            balas--;
        }

        if (lookingLeft == -1)
        {
            rgb.velocity = new Vector2(-velocidadDisparo, 0);
            balas--;
        }
    }

    private void Reload()
    {
        // Also refused under a ceiling; otherwise the player is frozen in place until the reload
        // finishes or is cancelled.
        if (mov.isGrounded && !mov.inTop)
        {
            mov.canMove = false;
            mov.rgb.velocity = Vector2.zero;
            recargando = true;
            animator.SetBool("Recargando", recargando);
            canShoot = false;
            StartCoroutine(Recarga());
        }
    }

    private IEnumerator Recarga()
    {
        // Waits in real time, unaffected by time scale, then cancels without refilling if the
        // player has left the ground.
        yield return new WaitForSecondsRealtime(0.05f);
        if (mov.isGrounded)
        {
            audioSource.PlayOneShot(reloadClip);
            yield return new WaitForSecondsRealtime(0.25f);
            reloadFlash.SetActive(true);
            yield return new WaitForSecondsRealtime(0.15f);
            reloadFlash.SetActive(false);
            // With ReloadTime 1.6, this waits 1.1 scaled seconds, about 1.55 s in all after the
            // 0.05, 0.25 and 0.15 s steps.
            yield return new WaitForSeconds(ReloadTime - 0.5f);
            balas = municion;
            canShoot = true;
            recargando = false;
            mov.canMove = true;
        }
        else
        {
            recargando = false;
            mov.canMove = true;
            canShoot = true;
        }
        // Both branches end with recargando false, so the animator leaves the reload state either
        // way.
        animator.SetBool("Recargando", recargando);
    }

    /// <summary>
    /// Recoil pushes the player at 1.5 units per second against the facing, held because canMove is
    /// false; movement and firing come back after 0.28 s.
    /// </summary>
    private IEnumerator ShotAnim()
    {
        animator.SetBool("Shooting", true);
        mov.canMove = false;

        if (lookingLeft == 1 || lookingLeft == 0)
        {
            mov.rgb.velocity = new Vector2(-1.5f, 0f);
        }
        else if (lookingLeft == -1)
        {
            mov.rgb.velocity = new Vector2(1.5f, 0f);
        }
        yield return new WaitForSeconds(0.28f);
        mov.canMove = true;
        canShoot = true;
        animator.SetBool("Shooting", false);
    }
}
