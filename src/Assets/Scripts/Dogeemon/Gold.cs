/*
 * Adds a signed amount to the shared player gold and displays the new total.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gold : MonoBehaviour
{
    // Displays gold value to screen
    public Text goldText;

    public void updateGold(int goldAmount)
    {
        PlayerStats.gold += goldAmount;
        goldText.text = PlayerStats.gold.ToString();
    }
}
