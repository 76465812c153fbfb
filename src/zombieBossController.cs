/*
 * Controls the boss zombie, which chases the single Player-tagged object within visionRadius,
 * loses life to bullets and shows that life on lifeBar. Its life is a static field that
 * ZombieController also reads. On death it adds points, posts the score board and loads TheEnd1
 * after a delay. Touching the player while damage is inactive instead stops the boss and loads
 * Dialogue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class zombieBossController : MonoBehaviour
{
    public float visionRadius;
    public float speed;
    private bool alive = true;
    private Animator animator;
    private CharacterController2D contController;
    private GameObject player;
    public Image lifeBar;
    /// <summary>
    /// Static, so every boss instance shares it and it keeps its value across scene loads within
    /// the same run.
    /// </summary>
    public static float ZombieactualLife = 100f;
    public float maxLife;
    private Vector3 initialPosition;
    public static bool friend = false;
    public ScoreBoardController ScoreBoard;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        animator = GetComponent<Animator>();
        initialPosition = transform.position;
        contController = GetComponent<CharacterController2D>();

    }

    void FixedUpdate()
    {
        if (alive)
        {
            Vector3 target = initialPosition;
            float distance = Vector3.Distance(player.transform.position, transform.position);

            if (distance < visionRadius)
            {
                GetComponent<SpriteRenderer>().flipX = true;
                if (transform.position.x - player.transform.position.x < 0)
                {
                    GetComponent<SpriteRenderer>().flipX = false;
                }
                target = player.transform.position;
                animator.SetBool("Run", true);
            }

            else if (distance > visionRadius)
            {
                animator.SetBool("Run", false);
            }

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
        if (col.gameObject.CompareTag("bullet") && CharacterController2D.DamageBoost == false)
        {

            ZombieactualLife--;
            Debug.Log(ZombieactualLife);
            // fillAmount is life over maxLife; for example, 99 of 100 gives 0.99 of the bar.
            lifeBar.fillAmount = ZombieactualLife / maxLife;
        }
        else if (col.gameObject.CompareTag("bullet") && CharacterController2D.DamageBoost)
        {
            // With DamageBoost active, a single bullet subtracts 10000, which is enough to drop
            // 100 life below zero in one hit.
            ZombieactualLife -= 10000;
            Debug.Log(ZombieactualLife);
            lifeBar.fillAmount = ZombieactualLife / maxLife;

        }





        // alive guards against repeating the death rewards for bullets that arrive during the 2.5
        // s destroy delay.
        if (ZombieactualLife <= 0 && alive)
        {

            alive = false;
            animator.SetBool("Dead", true);
            animator.SetBool("Run", false);
            ContaZombies.puntos += 3000;
            Debug.Log("puntos:" + ContaZombies.puntos);

            Destroy(this.gameObject, 2.5f);
            StartCoroutine(ChangeScene("TheEnd1"));
            StartCoroutine(ScoreBoard.Post());
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Player") && (CharacterController2D.DamageActive == false))
        {
            // Clearing alive stops movement in FixedUpdate before the scene changes.
            alive = false;
            animator.SetBool("Run", false);
            StartCoroutine(ChangeScene("Dialogue"));

        }
    }
    public IEnumerator ChangeScene(string scene)
    {
        // Delays the load by one second of scaled game time.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(scene);

    }
}
