/*
 * Drives the menus, the pause screen and key binding through command strings passed to Do, then
 * compares the expected text with the list of open screens from Screens() and the text dump from
 * Show(). Tests that call Play() first begin in the game world. The others begin at the menus and
 * click their way into the game themselves. Each test keeps going from the state the previous step
 * left, so the order of the steps matters.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void MenusLeadThroughTheTutorialIntoTheGameAndBackFromDeath()
    {
        Do("click OptionsButton");
        Assert.Equal("screens: OptionsMenu", Screens());
        Do("click BackButton", "click StartButton", "click FirstGameButton");
        Assert.Equal("screens: Tutorial, FirstTutorial", Screens());
        // The first tutorial page turns Done away, and Do's returned text says so. Next has to be
        // clicked before Done leads into the game.
        Assert.Contains("refused", Do("click DoneButton"));
        Do("click NextButton", "click DoneButton");
        Assert.Equal("screens: MainSceneHolder, Minimap, HUD", Screens());
        Do("wait 1");
        // Taking 100 matches the 100/100 HP the player starts with, so this hit alone leaves the
        // death screen as the only screen.
        PlayerStats.playerHealth.UpdateHealth(100);
        Assert.Equal("screens: DeathScreen", Screens());
        Do("click MenuButton");
        Assert.Equal("screens: MainMenu", Screens());
        Do("click QuitButton");
        // Quit is checked through the Engine.quit flag, because no screen is left to list.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeAndTheHudPauseTheGameAndResumeReturns()
    {
        Play();
        // Escape both opens and closes the in-game options. The HUD button reaches the same
        // screen, and Resume leaves it.
        Do("press Escape");
        Assert.Equal("screens: OptionsMenuInGame", Screens());
        Do("press Escape");
        Assert.Equal("screens: MainSceneHolder, Minimap, HUD", Screens());
        Do("click HudOptionsButton");
        Assert.Equal("screens: OptionsMenuInGame", Screens());
        Do("click ResumeButton", "click HudTutorialButton");
        Assert.Equal("screens: Tutorial, FirstTutorial", Screens());
        Do("click NextButton", "click DoneButton");
        Assert.Equal("screens: MainSceneHolder, Minimap, HUD", Screens());
    }

    [Fact]
    public void OptionSwitchesTurnTheMinimapAndDamageNumbersOffAndOn()
    {
        Do("click OptionsButton");
        // The switch's colour is the only shown state, so the checks compare its colour before and
        // after a click.
        Assert.Contains("MinimapButton: Switch (#E6FABC)", Show());
        Do("click MinimapButton", "click DamageNumbersButton");
        Assert.Contains("MinimapButton: Switch (#E7443D)", Show());
        Assert.Contains("DamageNumbersButton: Switch (#E7443D)", Show());
        Do("click BackButton");
        Play();
        // The menu choice carries into the game: the minimap camera keeps its size of 10 but is
        // reported off.
        Assert.EndsWith("minimap 10 (off)\n", Show());
        Foe("Wolf").UpdateHealth(1);
        Do("wait 1");
        // Damage dealt while damage numbers are off must spawn no floating text.
        Assert.DoesNotContain("FloatingText", Show());

        Do("press Escape", "click MinimapToggle", "click DamageNumbersToggle");
        Assert.Contains("MinimapToggle: Switch (#EA575C)", Show());
        Do("click DamageNumbersToggle", "press Escape");
        // After the in-game toggles, the minimap stays out of the screen list while the damage
        // numbers come back.
        Assert.Equal("screens: MainSceneHolder, HUD", Screens());
        Foe("Wolf").UpdateHealth(1);
        Do("wait 1");
        Assert.Contains("FloatingText", Show());
    }

    [Fact]
    public void NewKeysTakeEffectAndAKeyInUseIsRefused()
    {
        Play();
        Do("press Escape", "type DodgeKey q", "type InventoryKey j", "click ApplyButton");
        // Lower-case q is taken as the Q key.
        Assert.Contains("DodgeKeyLabel: ( Q )", Show());
        Assert.Contains("InventoryKeyLabel: ( J )", Show());
        Do("type Ability1Key W", "click ApplyButton");
        // W is already bound, so Apply reports the clash and keeps the old binding shown.
        Assert.Contains("ErrorText: Conflict with key(s): \nW", Show());
        Assert.Contains("Ability1KeyLabel: ( Alpha1 )", Show());
        Do("wait 180");
        // After enough waiting, the error text is gone.
        Assert.DoesNotContain("ErrorText", Show());
        // A key's name in any case is taken, text that names no key keeps the bind, and the refused W is not asked again.
        Do("type DodgeKey tab", "type InventoryKey nokey", "type Ability2Key 2", "click ApplyButton");
        Assert.Contains("InventoryKeyLabel: ( J )\nDodgeKeyLabel: ( Tab )\nAbility1KeyLabel: ( Alpha1 )\nAbility2KeyLabel: ( Alpha2 )\n", Show());
        Assert.DoesNotContain("ErrorText", Show());

        // The old dodge and inventory keys must no longer act. The new Tab and J keys make the
        // Deflect object and the Inventory screen appear.
        Do("press Escape", "press LeftShift", "press I");
        Assert.Null(GameObject.Find("Deflect"));
        Assert.DoesNotContain("Inventory", Screens());
        Do("press Tab", "press J");
        Assert.NotNull(GameObject.Find("Deflect"));
        Assert.Contains("Inventory", Screens());
    }
}
