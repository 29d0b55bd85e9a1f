/*
 * Same health and knockback handling as the boss, except that the player is looked up again every
 * physics step.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int maxHealth = 100;
    public Animator animator;
    private int currentHealth;
    public float knockback = 10;
    public bool tookdamage;
    private Transform target;
    public Transform player;
    public int side=1;
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        player = FindObjectOfType<Player>().transform;
        rb = GetComponent<Rigidbody2D>();
    }
    void FixedUpdate(){
       // Re-finding the player each step ties the knockback side to whichever Player object exists
       // now; with none, .transform throws.
       player = FindObjectOfType<Player>().transform; 
    }
    public void TakeDamage(int damage)
    {
        currentHealth -= damage;
        if(currentHealth <= 0)
        {
            Die();
        }
        // Knockback points away from the player: with the player to the right and side 1 the
        // factor is -1, pushing along -transform.right.
        if(player.transform.position.x < transform.position.x)
        {
            rb.AddForce(transform.right * knockback * rb.mass*side , ForceMode2D.Impulse);}
        
      if(player.transform.position.x > transform.position.x)
        {
            rb.AddForce(transform.right * knockback * rb.mass*-side, ForceMode2D.Impulse);}
        tookdamage = true;
    }

    void Die()
    {
        Debug.Log("Enemy died!");
        GetComponent<Collider2D>().enabled = false;
        Destroy(gameObject);
        this.enabled = false;
    }
}
