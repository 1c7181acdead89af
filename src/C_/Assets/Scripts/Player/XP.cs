using UnityEngine;
using UnityEngine.UI;

public class XP : MonoBehaviour {
    public Slider xpBarSlider;

    public Text xpText;

    public Text levelText;

    void Start () {
        xpBarSlider.maxValue = PlayerStats.maxXP;
        xpBarSlider.value = PlayerStats.xp;
        xpText.text = PlayerStats.xp.ToString() + "/" + PlayerStats.maxXP.ToString() + " XP";
        levelText.text = "Level " + PlayerStats.level.ToString();
    }

    //updates xp when player kills enemy
    public void UpdateXP(int xpAmount){
        //adds xp to total xp
        PlayerStats.xp += xpAmount;

        //levels player up if they get enough xp
        while (PlayerStats.xp > PlayerStats.maxXP){
            PlayerStats.level++;
            PlayerStats.xp -= PlayerStats.maxXP;
            levelText.text = "Level " + PlayerStats.level.ToString();
        } 

        //updates UI
        xpBarSlider.value = PlayerStats.xp;
        xpText.text = PlayerStats.xp.ToString() + "/" + PlayerStats.maxXP.ToString() + " XP";
    }

}
