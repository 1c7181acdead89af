/*
 * Checks that gold and XP reach the HUD text and the XP slider, and that XP past the level's
 * maximum raises the level and keeps the remainder.
 */
using Xunit;

public class RuleTests : Game
{
    [Fact]
    public void GoldAndXpFollowWhatIsEarnedAndXpPastTheMaximumRaisesTheLevelKeepingTheRest()
    {
        Play();
        PlayerStats.playerGold.updateGold(250);
        PlayerStats.playerXP.UpdateXP(2700);
        Assert.Contains("GoldText: 250\nHPText: 100/100 HP\nXPText: 700/1000 XP\nLevelText: Level 2\n", Show());
        // The slider value must match the 700 shown in the text.
        Assert.Equal(700, UnityEngine.GameObject.Find("XPSlider").GetComponent<UnityEngine.UI.Slider>().value);
        // Reaching the maximum exactly is not past it.
        PlayerStats.playerXP.UpdateXP(300);
        Assert.Contains("XPText: 1000/1000 XP\nLevelText: Level 2\n", Show());
    }
}
