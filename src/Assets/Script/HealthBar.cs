/*
 * Copies an integer health value straight into the slider's value.
 */
using UnityEngine;
using UnityEngine.UI;
public class HealthBar : MonoBehaviour
{
    public Slider slider;
    public void Sethealth(int health)
    {
        slider.value = health;
    }
}
