/*
 * Checks the world: walking, the camera follow and zoom limits, picking up and showing items, the
 * stats screen, the Old Man's dialogue, and the sprite swap. Each test starts with Play() and acts
 * through Do commands. The results are read from Show(), from Screens(), from scene objects found
 * by name or type, and from PlayerStats fields.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class WorldTests : Game
{
    [Fact]
    public void WasdWalkTheMovementSpeed()
    {
        Play();
        Do("hold 60 D", "hold 24 W", "hold 12 A", "hold 36 S", "wait 1");
        // The net 48 held steps right and 12 held steps down end at (4, -1), so each held step
        // moves the player a twelfth of a unit.
        Assert.Contains("Player Player at (4.00, -1.00)", Show());
    }

    [Fact]
    public void TheCamerasFollowAndZoomWithinTheirLimits()
    {
        Play();
        Do("hold 60 D", "wait 1");
        // After the walk, the main camera is still short of the player at x = 5 and is expected
        // between 3.5 and 4.9. Only after a further wait does it reach 5. The minimap camera is
        // already there.
        Assert.InRange(Camera.main.transform.position.x, 3.5f, 4.9f);
        Do("wait 120");
        Assert.Equal(5f, Camera.main.transform.position.x, 2);
        Assert.Equal("(5.00, 0.00)", GameObject.Find("MinimapCamera").transform.position.ToString());

        Do("press Minus", "wait 1", "press LeftControl Equals", "wait 1");
        Assert.EndsWith("cameras: main 4, minimap 11\n", Show());
        for (int i = 0; i < 12; i++) Do("press Minus", "wait 1", "press LeftControl Minus", "wait 1");
        // Zooming out twelve times stops at the limits of 9 for the main camera and 20 for the
        // minimap. Twenty rounds of zooming in stop at 2 and 5.
        Assert.EndsWith("cameras: main 9, minimap 20\n", Show());
        for (int i = 0; i < 20; i++) Do("press Equals", "wait 1", "press LeftControl Equals", "wait 1");
        Assert.EndsWith("cameras: main 2, minimap 5\n", Show());
    }

    [Fact]
    public void PickingUpTheBowFillsTheWeaponSlotAndItsShotsTheInventoryKeyShowsIt()
    {
        Play();
        Do("hold 36 A", "hold 24 W", "wait 1", "press E", "wait 1");
        // Picking up the bow removes it from the world without opening the inventory.
        Assert.Null(GameObject.Find("Bow"));
        Assert.DoesNotContain("Inventory", Screens());
        Do("press I");
        Assert.Contains("WeaponSlot: Bow", Show());
        Assert.DoesNotContain("ArmourSlot", Show());
        // The bow sets the player's damage range and its shots' lifetime and speed.
        Assert.Equal((5, 10, 1.5f, 12f), (PlayerStats.minDamage, PlayerStats.maxDamage, PlayerStats.lifetime, PlayerStats.projectileSpeed));
        Do("press I");
        Assert.DoesNotContain("Inventory", Screens());
    }

    [Fact]
    public void TheStatsScreenShowsTheStatsUpToDate()
    {
        Play();
        Do("press B");
        Assert.Contains("DamageText: Damage: 1 - 5\nDefenceText: Defence: 0\nSpeedText: Speed: 5\nRangeText: Range: 1\n", Show());
        Do("press B");
        Assert.DoesNotContain("StatsScreen", Screens());
        // The armour is added straight to the inventory. Reopening the stats screen must show its
        // defence of 4.
        PlayerStats.inventory.AddToInventory(new ItemStats { type = "armour", defence = 4 });
        Do("press B");
        Assert.Contains("DefenceText: Defence: 4", Show());
    }

    [Fact]
    public void TheOldManTalksLetterByLetterAndShootingWaitsTillThePlayerWalksAway()
    {
        Play();
        Do("hold 36 D", "hold 24 W", "wait 1", "press E");
        // Right after E, only the first letter of the line is shown. The rest appears after
        // waiting.
        Assert.Contains("DialogueName: Old Man\nDialogueText: W\n", Show());
        Do("wait 20");
        Assert.Contains("DialogueText: Welcome, young tamer.\n", Show());
        Do("press K", "wait 40");
        Assert.Contains("DialogueText: Wolves and archers roam the wilds.\n", Show());
        Do("aim 3 -3", "hold 30 Mouse0");
        // While the dialogue box is open, holding the fire button makes no player shot.
        Assert.DoesNotContain(Object.FindObjectsOfType<Projectile>(), p => p.name == "PlayerShot");
        Do("press K", "wait 40", "press K");
        Assert.Contains("dialogue box: closed", Show());
        Do("hold 36 S", "wait 1", "hold 2 Mouse0");
        // Once the dialogue is closed and the player has walked away, a short hold fires exactly
        // one shot.
        Assert.Single(Object.FindObjectsOfType<Projectile>(), p => p.name == "PlayerShot");
    }

    [Fact]
    public void DogeTurnsEverySpriteAndImageOfTheWorldIntoTheDoge()
    {
        Play();
        // Typing D, O, G, E gives every sprite renderer and UI image under MainSceneHolder the
        // Doge sprite.
        Do("press D O G E");
        var world = GameObject.Find("MainSceneHolder");
        Assert.All(world.GetComponentsInChildren<SpriteRenderer>(), s => Assert.Equal("Doge", s.sprite.name));
        Assert.All(world.GetComponentsInChildren<Image>(), i => Assert.Equal("Doge", i.sprite.name));
    }
}
