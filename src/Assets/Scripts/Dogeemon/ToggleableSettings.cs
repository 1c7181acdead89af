using UnityEngine;
using UnityEngine.UI;

public class ToggleableSettings : MonoBehaviour
{
    public Image image;
    private bool isOn;
    public Canvas minimapCanvas;
    // Determines whether the method affects minimap on/off or damage numbers on/off
    public string toggle;

    private void Start()
    {
        isOn = true;
    }

    public void Toggle()
    {
        // Toggle is on
        if (isOn)
        {
            // Sets button color off
            image.color = new Color32(234, 87, 92, 255);

            // Turn off minimap
            if (toggle == "minimap")
            {
                minimapCanvas.gameObject.SetActive(false);
            }
            // Turn off damage number
            if (toggle == "damageNumbers")
            {
                PlayerStats.damageNumbers = false;
            }
        }
        // Toggle is off
        else
        {
            // Sets button color on
            image.color = new Color32(230, 250, 188, 255);

            // Turn on minimap
            if (toggle == "minimap")
            {
                minimapCanvas.gameObject.SetActive(true);
            }
            // Turn on damage number
            if (toggle == "damageNumbers")
            {
                PlayerStats.damageNumbers = true;
            }
        }
        // substitutes -isOn-
        isOn = !isOn;
    }
}
