/*
 * Spawns particles and an armor copy, thrown upward, at this enemy's position on every frame that
 * its enemyAlien's vida is zero or below.
 */
using UnityEngine;

public class AlienDeathEffect : MonoBehaviour
{
    public ParticleSystem particulas;
    enemyAlien enemigo;
    public GameObject armor;

    private void Awake() {
        enemigo = GetComponent<enemyAlien>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if(enemigo.vida <= 0){
            // The referenced objects are moved first so the clones made next appear here.
            particulas.transform.position = transform.position;
            armor.transform.position = transform.position;
            Instantiate<ParticleSystem>(particulas); 
            GameObject copia = Instantiate(armor);
            copia.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,5), ForceMode2D.Impulse);
            
        }
        
        
    }
}
