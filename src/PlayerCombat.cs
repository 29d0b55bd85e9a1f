/*
 * Limits attack presses to attackRate per second and plays the swing sound; Attack gathers
 * colliders in a circle around attackPoint on the enemy and boss layers and deals attackDamage to
 * each.
 */
using UnityEngine;

public class PlayerCombat : MonoBehaviour

{
    public AudioSource audio;

    public Transform attackPoint;
    public LayerMask enemyLayers;
    public LayerMask BossLayer;
    private Rigidbody2D rb;
    public float attackRange = 0.5f;
    public int attackDamage = 40;
    public float attackRate = 2f;
    private float nextAttackTime =0.1f;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time >= nextAttackTime)
        {
            if(Input.GetButtonDown("Fire1"))
           {nextAttackTime= Time.time + 1f/attackRate;
            audio.Play();
            }
        }
    }
    void Attack()
    {
         Collider2D[] hitEnemies= Physics2D.OverlapCircleAll(attackPoint.position, attackRange, enemyLayers);
         Collider2D[] hitBoss= Physics2D.OverlapCircleAll(attackPoint.position, attackRange, BossLayer);
            // Each collider on enemyLayers must carry an Enemy component and each on BossLayer a
            // Boss, or GetComponent returns null and the call throws.
            foreach(Collider2D enemy in hitEnemies)
            {enemy.GetComponent<Enemy>().TakeDamage(attackDamage);
            Debug.Log("Atak");}
            foreach(Collider2D boss in hitBoss)
            {boss.GetComponent<Boss>().TakeDamage(attackDamage);
            Debug.Log("Atak");}
    }

    void OnDrawGizmosSelected()
    {
        if(attackPoint==null)
            return;
            
        Gizmos.DrawWireSphere(attackPoint.position, attackRange);
    }
}
