using UnityEngine;
using UnityEngine.UI;

public class bosshealth : MonoBehaviour
{
    public Slider slider;
    /// <summary>
    /// maxValue is set first so the new value is not clamped to the old maximum.
    /// </summary>
    public void SetmaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;
    }

    public void Sethealth(int health)
    {
        slider.value = health;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
