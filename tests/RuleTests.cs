using UnityEngine;
using Xunit;

public class RuleTests : Game
{
    [Fact]
    public void XpPastTheMaximumRaisesTheLevelAndKeepsTheRest()
    {
        Play();
        Do("wait 1");
        PlayerStats.playerXP.UpdateXP(2700);
        Assert.Contains("XPText: 700/1000 XP", Show());
        Assert.Contains("LevelText: Level 2", Show());
        // Reaching the maximum exactly is not past it.
        PlayerStats.playerXP.UpdateXP(300);
        Assert.Contains("XPText: 1000/1000 XP", Show());
        Assert.Contains("LevelText: Level 2", Show());
    }
}
