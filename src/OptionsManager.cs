/*
 * Drives the option toggle buttons: each click flips a static setting in PlayerStats and colours
 * its button green for on or red for off. Start colours the minimap and damage-number buttons to
 * match the current settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsManager : MonoBehaviour
{
    Color32 green = new Color32(230,250,188,255);
    Color32 red = new Color32(231,68,61,255);

    public Image minimapImage;
    public Image dmgnumImage;
    public Image particleImage;
    public Camera minimapCamera;

    public void Start()
    {
        // Start only recolours the buttons; the minimap camera is switched on or off only in
        // MinimapButton.
        if(PlayerStats.minimap)
        {
            minimapImage.color = green;
        }
        else
        {
            minimapImage.color = red;
        }
        if(PlayerStats.damageNumbers)
        {
            dmgnumImage.color = green;
        }
        else
        {
            dmgnumImage.color = red;
        }
    }

    public void MinimapButton()
    {
        // Flips the setting first, so the colour and camera state below follow the new value.
        PlayerStats.minimap = !PlayerStats.minimap;
        if(PlayerStats.minimap)
        {
            minimapImage.color = green;
            minimapCamera.enabled = true;
        }
        else
        {
            minimapImage.color = red;
            minimapCamera.enabled = false;
        }
    }

    /// <summary>
    /// Enemy.ShowFloatingText reads this flag on every hit, so the change applies from the next
    /// hit.
    /// </summary>
    public void DamageNumbersButton()
    {
        PlayerStats.damageNumbers = !PlayerStats.damageNumbers;
        if(PlayerStats.damageNumbers)
        {
            dmgnumImage.color = green;
        }
        else
        {
            dmgnumImage.color = red;
        }
    }
}
