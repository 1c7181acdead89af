/*
 * Checks the shops and quests that are reached by walking the player to a character and pressing
 * E. The tests read gold, health, defence, quest counters and popups from the Show() dump and from
 * PlayerStats fields. Most tests push gold, health or kills into PlayerStats directly, so each
 * trade can be tested without playing up to it. A quest or shop screen is expected last in the
 * Screens() list while it is open.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TradeTests : Game
{
    // Walks to the blacksmith and opens its shop.
    void Smith() => Do("hold 72 D", "hold 36 S", "wait 1", "press E");

    [Fact]
    public void TheBlacksmithSellsOnlyForEnoughGoldEquipsAndDoublesThePrice()
    {
        Play();
        Smith();
        Assert.EndsWith("Blacksmith", Screens());
        Assert.Contains("BuyArmourButtonText: Buy (#FF0000)", Show());
        // With no gold, the Buy button is not interactable, so the click is refused.
        Assert.Contains("refused: BuyArmourButton is not interactable", Do("click BuyArmourButton"));
        PlayerStats.playerGold.updateGold(6000);
        // E is pressed again before the Buy text is expected to take its other colour.
        Do("press E");
        Assert.Contains("BuyArmourButtonText: Buy (#00FF00)", Show());
        Do("click BuyArmourButton");
        var show = Show();
        // 6000 gold less the armour leaves 1000, so the armour costs 5000. The next cost of 10000
        // is double that.
        Assert.Contains("GoldText: 1000\n", show);
        Assert.Contains("BuyArmourButtonText: Buy (#FF0000)\nArmourCost: 10000\n", show);
        Assert.Contains("ArmourItem: Chain Armour", show);
        // Buying also equips the armour, which raises defence to 2.
        Assert.Equal(2, PlayerStats.defence);
        Do("hold 30 W");
        // Walking away closes the shop.
        Assert.DoesNotContain("Blacksmith", Screens());
    }

    [Fact]
    public void ASoldOutShopShowsUpgradedAndTheAccessoryHealsToItsHealth()
    {
        Play();
        PlayerStats.playerGold.updateGold(100000);
        // Taking 50 damage first shows that the purchase heals: the health ends at the new maximum
        // of 120, not at 70.
        PlayerStats.playerHealth.UpdateHealth(50);
        Smith();
        Do("click BuyAccessoryButton");
        Assert.Contains("HPText: 120/120 HP", Show());
        Do("click BuyAccessoryButton");
        var show = Show();
        Assert.Contains("HPText: 150/150 HP", show);
        // After the second purchase the accessory is sold out. The Buy button and the item are
        // replaced by the upgraded label.
        Assert.Contains("AccessoryUpgraded: upgraded", show);
        Assert.DoesNotContain("BuyAccessoryButton", show);
        Assert.DoesNotContain("AccessoryItem", show);
        // The two accessory purchases cost 15000 of the 100000 gold.
        Assert.Contains("GoldText: 85000", show);
    }

    [Fact]
    public void TheGuidesQuestsCountKillsPayOnceDoneAndThenAskForMore()
    {
        Play();
        Do("hold 54 W", "wait 1", "press E");
        Assert.EndsWith("Guide", Screens());
        var type = PlayerStats.currentQuestEnemy;
        Assert.Contains($"Quest1Title: Slayer 1\nQuest1Text: Kill 3 '{type}'.\nQuest1Progress: 0/3\n", Show());
        Assert.Contains("refused: Quest1Button is disabled", Do("click Quest1Button"));
        // Three foes of the quest's type and the Nemean Lion are killed outright. The same four
        // kills also count toward quest 2, since no damage was taken.
        foreach (var foe in Object.FindObjectsOfType<Enemy>().Where(e => e.enemyType == type).Take(3)) foe.UpdateHealth(1000);
        Foe("The Nemean Lion").UpdateHealth(1000);
        Do("press I");
        var show = Show();
        Assert.Contains("Quest1Progress: 3/3\nQuest1ButtonText: Complete (#00FF00)", show);
        // The inventory shows the same quest progress as the Guide screen.
        Assert.Contains("Quest1InventoryProgress: 3/3\nQuest2InventoryProgress: 4/10\nQuest3InventoryProgress: 1/1", show);

        Do("click Quest1Button", "click Quest3Button");
        show = Show();
        // A completed quest moves on to the next slayer tier, which needs 5 kills, and resets its
        // progress.
        Assert.Contains($"Quest1Title: Slayer 2\nQuest1Text: Kill 5 '{type}'.\nQuest1Progress: 0/5\nQuest1ButtonText: Complete (#FF0000)", show);
        // Of the 20500 gold, 500 comes from quest 1, as its popup shows.
        Assert.Contains("GoldText: 20500", show);
        Assert.Contains("Quest1PopupText: +500", show);
        Assert.Contains("Quest3Text: Slay the Lernaean Hydra\nQuest3Progress: 0/1", show);
        Assert.Contains("RewardName: Hydra Bane\nRewardDamage: Damage: 10 - 20", show);
        // The hydra quest's reward weapon is equipped at once.
        Assert.Equal("Hydra Bane", PlayerStats.weaponName);
        Do("wait 120");
        Assert.DoesNotContain("Quest1Popup", Screens());
        // The quest 1 popup is gone by now, but the quest 3 popup lasts longer. Once both are
        // gone, the Guide is the last screen again.
        Assert.Contains("Quest3Popup", Screens());
        Do("wait 180");
        Assert.EndsWith("Guide", Screens());
    }

    [Fact]
    public void QuestProgressStopsAtItsRequirementAndTheHpRewardHealsInFull()
    {
        Play();
        PlayerStats.quest1 = 7;
        PlayerStats.perfectKills = 9;
        Foe("Archer").UpdateHealth(1000);
        PlayerStats.playerHealth.UpdateHealth(40);
        Do("hold 54 W", "wait 1", "press E");
        // The 7 kills set here are shown as only 3/3, since progress stops at the requirement.
        Assert.Contains("Quest1Progress: 3/3", Show());
        // The 9 perfect kills set here plus the Archer kill make 10/10.
        Assert.Contains("Quest2Progress: 10/10\nQuest2ButtonText: Complete (#00FF00)", Show());
        Do("click Quest2Button");
        var show = Show();
        // The 40 damage taken is healed in full, and the +5 HP reward raises the maximum to 105.
        Assert.Contains("HPText: 105/105 HP", show);
        Assert.Contains("Quest2PopupText: +5 HP", show);
        Assert.Contains("Quest2Text: Kill 20 enemies without taking damage\nQuest2Progress: 0/20", show);
    }
}
