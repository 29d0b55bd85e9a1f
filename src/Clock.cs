using UnityEngine;

public class Clock : MonoBehaviour
{
    public float time = .1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // The clock turns clockwise at time degrees per second. At 0.1 that is 3600 seconds for a
        // full turn.
        transform.Rotate(new Vector3(0,0,-1)*time*Time.smoothDeltaTime);
        
    }
}
