/*
 * Drives a UI slider as a health bar; SetMaxHealth also fills it to the new maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public Slider slider;

    public void SetMaxHealth(int health)
    {
        slider.maxValue=health;
       slider.value=health;

    }
    public void SetHealth(int health)
    {
        slider.value= health;
    }
}
