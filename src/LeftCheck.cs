using UnityEngine;

public class LeftCheck : MonoBehaviour
{
    // Start is called before the first frame update
    private GameObject Player;

    void Start()
    {
        // This check must be a child of the player object.
        this.Player = this.gameObject.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Contact with Ground or with another Player-tagged collider counts as blocked on the
        // left.
        if (collision.tag == "Ground"||collision.tag=="Player")
            this.Player.GetComponent<Player>().isLeft = true;
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any one matching collider clears the flag, even if another still overlaps.
        if (collision.tag == "Ground" || collision.tag=="Player")
            this.Player.GetComponent<Player>().isLeft = false;
    }
}
