using UnityEngine;

public class RightCheck : MonoBehaviour
{
    // Start is called before the first frame update
    private GameObject Player;

    void Start()
    {
        this.Player = this.gameObject.transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Ground" || collision.tag=="Player")
            this.Player.GetComponent<Player>().isRight = true;
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Ground" || collision.tag=="Player")
            this.Player.GetComponent<Player>().isRight = false;
    }
}
