using UnityEngine;

public class Spawner : MonoBehaviour
{
    public Transform spawnpoint;
    public GameObject enemy;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the first player contact spawns an enemy. The trigger then turns itself off, so it
        // never spawns again.
        if (collision.tag == "Player")
        {
            Instantiate(enemy, spawnpoint.position, Quaternion.identity);
            gameObject.SetActive(false);
        }
    }
}
