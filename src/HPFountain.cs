using UnityEngine;

public class HPFountain : MonoBehaviour
{
    public float radiusInteraction=1f;
    public float radiusPlayer;
    public GameObject player;
    private Player skrypt;
    // Start is called before the first frame update
    void Start()
    {
        skrypt=FindObjectOfType<Player>();
    }
    void OnDrawGizmosSelected()
    {
        //Display the interaction radius when selected
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, radiusInteraction);
    }
    // Update is called once per frame
    void Update()
    {
        // radiusPlayer is only updated when player is assigned. Otherwise it stays at its last or
        // default value.
        if (player != null)
        {
            radiusPlayer = Vector3.Distance(transform.position, player.transform.position);
        }
        if (radiusPlayer <= radiusInteraction)
        {
            if (Input.GetKeyDown(KeyCode.E))
        {
            // Healing adds 10 whenever health is below max, but never past max.
            if(skrypt.currentHealth<skrypt.maxHealth)
             {skrypt.currentHealth+=10;
             if(skrypt.currentHealth>skrypt.maxHealth) skrypt.currentHealth=skrypt.maxHealth;
             Debug.Log("+10hp");}    
            else Debug.Log("Max hp");
        }
        }
    }
}
