/*
 * Keeps the boss's health and shoves it away from the player on every hit; TakeDamage is the entry
 * point, and the player found in Start picks the push direction.
 */
using UnityEngine;

public class Boss : MonoBehaviour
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

    // Update is called once per frame
    void Update()
    {
        
    }
    public void TakeDamage(int damage)
    {
        currentHealth -= damage;
        if(currentHealth <= 0)
        {
            Die();
        }
        // The impulse is knockback times mass, so the speed change doesn't depend on mass:
        // knockback 10, mass 2, side 1 gives 20 along transform.right when the player stands to
        // the left, and equal x gives no push.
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
