using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CombatTests : Game
{
    // Stands the player the given distance left of the enemy, aimed at it.
    Enemy Face(string type, float distance)
    {
        var foe = Foe(type);
        Stand(foe.transform.position.x - distance, foe.transform.position.y);
        AimAt(foe.transform.position);
        return foe;
    }

    [Fact]
    public void HoldingTheButtonFiresShotsThatDealTheWeaponsDamage()
    {
        Play();
        var wolf = Face("Wolf", 2);
        Do("hold 30 Mouse0", "wait 10");
        Assert.InRange(wolf.health, 22, 28);
        Assert.Contains("FloatingText", Show());
    }

    [Fact]
    public void AShotFliesAtTheWeaponsSpeedTillItsRangeEndsOrAWall()
    {
        Play();
        Do("aim -5 -5", "press Mouse0", "wait 29");
        var shot = Object.FindObjectsOfType<Projectile>().Single(p => p.name == "PlayerShot");
        Assert.Equal(0.7f + 29 * 10f / 60, shot.transform.position.magnitude, 1);
        Do("wait 31");
        Assert.False(shot.gameObject.activeSelf);

        Stand(18, 0);
        Do("aim 25 0", "press Mouse0", "wait 12");
        Assert.DoesNotContain(Object.FindObjectsOfType<Projectile>(), p => p.name == "PlayerShot");
    }

    [Fact]
    public void TheDodgeKeyDeflectsAnArcherShotThatFliesBackPastItsFirstLifetime()
    {
        Play();
        var archer = Foe("Archer");
        AimAt(archer.transform.position);
        Stand(-5, 4.2f);
        while (EnemyShots().Length == 0) Do("wait 1");
        var shot = EnemyShots()[0];
        float fired = Time.time;
        while (Vector3.Distance(shot.transform.position, Player.position) > 1.6f) Do("wait 1");
        Do("press LeftShift");
        Assert.DoesNotContain("DeflectIcon", Show());
        while (archer.health == 20 && Time.time < fired + 4) Do("wait 1");
        Assert.InRange(archer.health, 8, 12);
        Assert.True(Time.time > fired + 1.5f);
        Assert.Equal(100, PlayerStats.health);
        Do("press LeftShift", "wait 1");
        Assert.Null(GameObject.Find("Deflect"));
        Do("wait 600");
        Assert.Contains("DeflectIcon", Show());
    }

    [Fact]
    public void AShotDeflectedIntoAWallStopsThereBeforeItsFirstLifetimeEnds()
    {
        Play();
        Stand(-15, 4);
        Do("aim -19.35 1.5");
        while (EnemyShots().Length == 0) Do("wait 1");
        var shot = EnemyShots()[0];
        while (Vector3.Distance(shot.transform.position, Player.position) > 1.2f) Do("wait 1");
        Do("press LeftShift");
        while (shot.gameObject.activeSelf) Do("wait 1");
        Assert.InRange(shot.transform.position.x, -19.4f, -19f);
    }

    [Fact]
    public void TheShrinesParalyzeFiredByTheAbilityKeyStopsAnEnemyMovingForThreeSeconds()
    {
        Play();
        Do("hold 72 A", "hold 36 S", "wait 1", "press E", "hover StunButton");
        Assert.Contains("StunPopup", Screens());
        Do("hover ParalyzeButton");
        Assert.EndsWith("Shrine, ParalyzePopup", Screens());
        Do("hover -", "click ParalyzeButton");
        Assert.Contains("AbilityIcon: Paralyze Icon", Show());
        Assert.Null(GameObject.Find("Shrine"));
        var wolf = Face("Wolf", 3);
        Do("press Alpha1", "wait 20");
        Assert.Equal(25, wolf.health);
        var held = wolf.transform.position.ToString();
        Do("wait 140");
        Assert.Equal(held, wolf.transform.position.ToString());
        Do("wait 60");
        Assert.NotEqual(held, wolf.transform.position.ToString());
    }

    [Fact]
    public void StunStopsAnArcherShootingForThreeSeconds()
    {
        Play();
        Choose("Stun");
        var archer = Face("Archer", 5);
        Do("wait 1", "press Alpha1");
        while (archer.health == 20) Do("wait 1");
        float hit = Time.time;
        while (EnemyShots().Length > 0) Do("wait 1");
        while (EnemyShots().Length == 0 && Time.time < hit + 5) Do("wait 1");
        Assert.InRange(Time.time - hit, 2.99f, 3.1f);
    }

    [Fact]
    public void BleedingHurtsFiveTimesASecondApart()
    {
        Play();
        Choose("Bleeding");
        var wolf = Face("Wolf", 3);
        Do("press Alpha1");
        while (wolf.health == 30) Do("wait 1");
        Assert.Equal(25, wolf.health);
        Do("wait 60");
        Assert.Equal(20, wolf.health);
        Do("wait 240");
        Assert.Equal(5, wolf.health);
    }

    [Fact]
    public void AnEnemyShotDownGoesAndPaysGoldXpAndQuestProgress()
    {
        Play();
        var wolf = Face("Wolf", 2);
        for (int i = 0; i < 600 && wolf; i++)
        {
            AimAt(wolf.transform.position);
            Do("hold 10 Mouse0");
        }
        Assert.True(wolf == null);
        Do("press I");
        var show = Show();
        Assert.Contains("GoldText: 5000\n", show);
        Assert.Contains("XPText: 500/1000 XP\nLevelText: Level 1\n", show);
        Assert.Contains("Quest2InventoryProgress: 1/10", show);
        Assert.Equal(1, PlayerStats.wolvesKilled);
    }

    [Fact]
    public void TheHealthBarShrinksAndChangesColourAndAnEnemyDiesOnce()
    {
        Play();
        var wolf = Foe("Wolf");
        wolf.UpdateHealth(12);
        Assert.Equal((0.6f, "#FFFF00"), (wolf.bar.localScale.x, wolf.barSprite.color.ToString()));
        wolf.UpdateHealth(10);
        Assert.Equal("#FF0A00", wolf.barSprite.color.ToString());
        Do("wait 1");
        Assert.Contains(": 18(-12) (#FFEB04)\n", Show());
        Assert.Contains(": 8(-10) (#FF0000)\n", Show());
        wolf.UpdateHealth(10);
        wolf.UpdateHealth(10);
        Assert.Equal(5000, PlayerStats.gold);
    }

    [Fact]
    public void ArcherShotsHurtThePlayerAndEndThePerfectStreak()
    {
        Play();
        PlayerStats.perfectKills = 4;
        Stand(-5, 4.2f);
        while (EnemyShots().Length == 0) Do("wait 1");
        var shot = EnemyShots()[0];
        while (PlayerStats.health == 100) Do("wait 1");
        Assert.InRange(PlayerStats.health, 88, 92);
        Assert.Contains($"HPText: {PlayerStats.health}/100 HP", Show());
        Assert.Contains($"FloatingText at {Player.position}: {PlayerStats.health}(-", Show());
        Assert.Equal(PlayerStats.health, GameObject.Find("HealthSlider").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal(0, PlayerStats.perfectKills);

        // The pool hands the spent shot to another archer, and it flies on past what was left of its first lifetime.
        var archer = Object.FindObjectsOfType<Enemy>().Single(e => e.transform.position.y == -8);
        Stand(-9, -3);
        Do("wait 30");
        Assert.InRange(Vector3.Distance(shot.transform.position, archer.transform.position), 2, 3);
    }

    [Fact]
    public void DefenceLeavesAtLeastAQuarterOfTheDamageAndNoHealthIsDeath()
    {
        Play();
        PlayerStats.defence = 10;
        PlayerStats.playerHealth.UpdateHealth(12);
        Assert.Equal(97, PlayerStats.health);
        PlayerStats.playerHealth.UpdateHealth(13);
        Assert.Equal(93, PlayerStats.health);
        PlayerStats.playerHealth.UpdateHealth(30);
        Assert.Equal(73, PlayerStats.health);
        PlayerStats.playerHealth.UpdateHealth(400);
        Assert.Equal("screens: DeathScreen", Screens());
    }
}
