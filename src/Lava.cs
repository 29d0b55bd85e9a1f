/*
 * Hurts a player standing in the trigger every damageTime seconds, using a timer that starts full
 * so the first contact hits at once.
 */
using UnityEngine;

public class Lava : MonoBehaviour
{
    void OnTriggerStay2D(Collider2D hit)
    {
        if(hit.CompareTag("Player"))
        {
            if (timer >= damageTime)
            {
                // Subtracting keeps leftover time; leaving resets it to 0, so re-entering waits a
                // full interval.
                timer -= damageTime;
                hit.GetComponent<Player>().TakeDamage(damageAmount);
            }
            timer += Time.deltaTime;

        }
    }
    void OnTriggerExit2D(Collider2D hit)
    {
        if (hit.gameObject.tag == "Player")
        {
            timer = 0;
        }
    }
    private float timer = 1;
    public float damageTime = 1;
    public int damageAmount = 15;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
