/*
 * Drives a regular zombie that chases players within visionRadius, loses one hit point per bullet
 * trigger and updates the shared ContaZombies counters. FixedUpdate steers it toward player1 or
 * back to its spawn point. OnTriggerEnter2D handles damage, death, scoring and loading a scene
 * once the shared counter reaches zero. The contador text shows the remaining count out of ten.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ZombieController : MonoBehaviour
{
    public float visionRadius;
    public float speed;
    private bool alive = true;
    public int ZombieHp = 10;
    public int cont = 10;
    private Animator animator;
    public Text contador;

    private CharacterController2D contController;
    private GameObject player1;
    private GameObject player2;
    private GameObject player3;

    private Vector3 initialPosition;

    void Start()
    {
        player1 = GameObject.FindGameObjectWithTag("Player");
        player2 = GameObject.FindGameObjectWithTag("drake");
        player3 = GameObject.FindGameObjectWithTag("paco");
        animator = GetComponent<Animator>();
        initialPosition = transform.position;
        contController = GetComponent<CharacterController2D>();
        contador.text = ContaZombies.contadorValue + " / 10";
    }

    void FixedUpdate()
    {
        if (alive)
        {
            // Defaults to the spawn point, so a zombie with no player in range walks back home.
            Vector3 target = initialPosition;
            float distance1 = Vector3.Distance(player1.transform.position, transform.position);
            float distance2 = Vector3.Distance(player2.transform.position, transform.position);
            float distance3 = Vector3.Distance(player3.transform.position, transform.position);
            if (distance1 < visionRadius || distance2 < visionRadius || distance3 < visionRadius)
            {
                // Faces left by default, then faces right if any of the three players is to its
                // right; the movement target is still player1 only.
                GetComponent<SpriteRenderer>().flipX = true;
                if (transform.position.x - player1.transform.position.x < 0)
                {
                    GetComponent<SpriteRenderer>().flipX = false;
                    
                }
                if(transform.position.x - player2.transform.position.x < 0){

                   GetComponent<SpriteRenderer>().flipX = false;
                }

                if (transform.position.x - player3.transform.position.x < 0){
                    GetComponent<SpriteRenderer>().flipX = false;
                }
                
                target = player1.transform.position;
                animator.SetBool("Run", true);

            }
            else if (distance1 > visionRadius || distance2 > visionRadius || distance3 > visionRadius)
            {
                animator.SetBool("Run", false);
            }

            // Reaching zero here loads bossmap, while the same check in OnTriggerEnter2D loads
            // MiddleMap; whichever runs first decides the scene.
            if (ContaZombies.contadorValue == 0)
            {
                Debug.Log("has pasado al siguiente nivel");
                SceneManager.LoadScene("bossmap");
            }

            // MoveTowards never overshoots the target: with speed 2 and a 0.02 s fixed step, the
            // zombie moves at most 0.04 units per call.
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target, step);
            Debug.DrawLine(transform.position, target, Color.green);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("bullet"))
        {
            ZombieHp--;
            Debug.Log(ZombieHp);
        }

        // Reads the boss's static life; while it is at or below zero, every trigger entering any
        // zombie adds 3000 points.
        if(zombieBossController.ZombieactualLife <= 0){
            ContaZombies.puntos += 3000;
       }
        
        // With ZombieHp 10, the tenth bullet brings it to 0; the alive flag stops later triggers
        // during the one-second destroy delay from counting the kill again.
        if (ZombieHp == 0 && alive)
        {
            
            ContaZombies.contadorValue--;
            ContaZombies.puntos += 100;
            cont--;
            alive = false;
            animator.SetBool("Dead", true);
            animator.SetBool("Run", false);
            Destroy(this.gameObject, 1.0f);

            Debug.Log("puntos:" + ContaZombies.puntos);
            Debug.Log("Contador:" + ContaZombies.contadorValue);
            contador.text = ContaZombies.contadorValue + " / 10";

        }
        if (ContaZombies.contadorValue == 0)
        {
            Debug.Log("has pasado al siguiente nivel");
            SceneManager.LoadScene("MiddleMap");
        }
    }
}
