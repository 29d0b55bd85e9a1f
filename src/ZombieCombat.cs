using UnityEngine;

public class ZombieCombat : MonoBehaviour
{
    public int attackDamage=20;
    
    public float attackRange= 0.1f;

    public Transform attackPoint;
    public LayerMask playerlayer;

    public  Transform player;

    public Animator animator;

    public Rigidbody2D rb;

    public void Start()
    {
        // The Rigidbody is taken from the animator's object, so animator must be assigned before
        // Start.
        player= GameObject.FindGameObjectWithTag("Player").transform;
        rb= animator.GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Every collider on playerlayer must have a Player component.
    /// </summary>
    void ZombieAttack()
    {
        Collider2D[] hitPlayer= Physics2D.OverlapCircleAll(attackPoint.position, attackRange, playerlayer);
        foreach(Collider2D playerHit in hitPlayer)
        {playerHit.GetComponent<Player>().TakeDamage(attackDamage);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The player is looked up again every frame, so an object tagged "Player" must exist: with
        // none, .transform throws before the null check is reached.
        player= GameObject.FindGameObjectWithTag("Player").transform;
        if(player != null)
        {
            // Compares against this object's position, not attackPoint. With the default range of
            // 0.1, the two must nearly overlap.
            if(Vector2.Distance(player.position, transform.position)< attackRange)
                animator.SetBool("atakb", true);
            else
                animator.SetBool("atakb", false);
        }
    }
}
