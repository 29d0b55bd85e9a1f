/*
 * Sets both lights' intensity from the clock's z rotation, read every frame in 45-degree bands:
 * brightest (6) between 135 and 180, dark (0) between 315 and 360, stepping by 1.5 in between.
 */
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine;

public class DayNight : MonoBehaviour
{
    public Light2D sun;
    public Light2D sun2;

    public float day=1f;
    public float night;

    public Clock clock;

    void Update()
    {
        DayCycle();
    }
    void DayCycle()
    {
        // The bounds are strict, so at exactly 0, 45, 90 and so on no band matches and the lights
        // keep their last intensity; a z of 200 falls in the 180 to 225 band and gives 4.5.
        if(clock.transform.rotation.eulerAngles.z> 135 && clock.transform.rotation.eulerAngles.z < 180)
            { sun.intensity = 6;  
            sun2.intensity = 6;}
        if(clock.transform.rotation.eulerAngles.z> 90 && clock.transform.rotation.eulerAngles.z < 135) 
           { sun.intensity = 4.5f; 
           sun2.intensity = 4.5f;}
        if(clock.transform.rotation.eulerAngles.z> 45 && clock.transform.rotation.eulerAngles.z < 90) 
           { sun.intensity = 3;
           sun2.intensity = 3;}
        if(clock.transform.rotation.eulerAngles.z> 0 && clock.transform.rotation.eulerAngles.z < 45) 
           { sun.intensity = 1.5f;
           sun2.intensity = 1.5f;}
        // Clock turns by a negative z angle, which Unity reports wrapped into 0 to 360, so the
        // bands are passed from high angles downward.
        if(clock.transform.rotation.eulerAngles.z> 315 && clock.transform.rotation.eulerAngles.z < 360) 
           { sun.intensity = 0;
           sun2.intensity = 0;}
        if(clock.transform.rotation.eulerAngles.z> 270 && clock.transform.rotation.eulerAngles.z < 315) 
           { sun.intensity = 1.5f;
           sun2.intensity = 1.5f;}
        if(clock.transform.rotation.eulerAngles.z> 225 && clock.transform.rotation.eulerAngles.z < 270) 
           { sun.intensity = 3;
           sun2.intensity = 3;}
        if(clock.transform.rotation.eulerAngles.z> 180 && clock.transform.rotation.eulerAngles.z < 225) 
           { sun.intensity = 4.5f;
           sun2.intensity = 4.5f;}
    }
}
