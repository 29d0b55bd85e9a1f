using UnityEngine;

public class Grounded : MonoBehaviour
{
    // Start is called before the first frame update
private GameObject Player;
   
    void Start()
    {
        // The player is this object's parent, so the check must be a child of the player.
        this.Player = this.gameObject.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
   void OnCollisionEnter2D(Collision2D collision)
    {
        // Collisions with anything other than Ground never change isGrounded.
        if (collision.collider.tag == "Ground")
           this.Player.GetComponent<Player>().isGrounded = true;
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        // Leaving any one Ground collider clears the flag, even if another Ground is still being
        // touched.
        if (collision.collider.tag == "Ground")
          this.Player.GetComponent<Player>().isGrounded = false;
    }
}
