using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EnemyTests : Game
{
    static float Distance(Component a) => Vector3.Distance(a.transform.position, Player.position);
    static Enemy[] DenWolves() => Object.FindObjectsOfType<Enemy>().Where(e => e.transform.parent.name == "WolfDen").ToArray();

    [Fact]
    public void EnemiesPatrolFollowOrbitAndShootAsThePlayerComesNear()
    {
        Play();
        var wolf = Foe("Wolf");
        var start = wolf.transform.position.ToString();
        Do("wait 60");
        Assert.Equal("Patrol", State(wolf));
        Assert.NotEqual(start, wolf.transform.position.ToString());
        Stand(wolf.transform.position.x - 4.5f, wolf.transform.position.y);
        Assert.Equal("Follow", State(wolf));
        Do("wait 60");
        Assert.Equal(2.5f, Distance(wolf), 1);

        var archer = Foe("Archer");
        Assert.Equal("Idle", State(archer));
        Stand(archer.transform.position.x + 6, archer.transform.position.y);
        Assert.Equal("Shoot", State(archer));
        Do("wait 1");
        var shot = EnemyShots().Single();
        Do("wait 30");
        Assert.Equal(6 - 2.5f, Distance(shot), 1);

        var boss = Foe("The Nemean Lion");
        Stand(0, -8);
        Do("wait 1");
        Assert.Equal("Orbit", State(boss));
        Assert.Equal(4f, Distance(boss), 2);
        Assert.Equal(8, EnemyShots().Count(s => Vector3.Distance(s.transform.position, boss.transform.position) < 1));
    }

    [Fact]
    public void TheBossRagesBelowHalfHealthThenRestsAndRagesByTheClockKeepingItAcrossAPause()
    {
        Play();
        PlayerStats.health = 100000;
        var boss = Foe("The Nemean Lion");
        Stand(0, -8);
        boss.UpdateHealth(100);
        Do("wait 1");
        Assert.Equal("Orbit", State(boss));
        var orbitShots = EnemyShots();
        boss.UpdateHealth(1);
        Do("wait 1");
        Assert.Equal("Enraged", State(boss));
        // The aimed arc of three: the middle shot flies straight at the player, the others 20 degrees either side.
        Do("wait 1");
        var toPlayer = (Player.position - boss.transform.position).normalized;
        var arc = EnemyShots().Except(orbitShots).Select(s => Vector3.Dot(s.transform.up, toPlayer)).OrderBy(d => d);
        Assert.Equal(new[] { 0.94f, 0.94f, 1f }, arc.Select(d => (float)System.Math.Round(d, 2)));
        Do("press Escape", "press Escape");
        Assert.Equal("Enraged", State(boss));
        Assert.Equal("Patrol", State(Foe("Wolf")));
        Do("wait 295");
        Assert.Equal("Enraged", State(boss));
        Do("wait 10");
        Assert.Equal("Rest", State(boss));
        Do("wait 185");
        Assert.Equal("Enraged", State(boss));
    }

    [Fact]
    public void TheIdleBossTakesItsKeysAndAPauseStartsItAgain()
    {
        Play();
        var boss = Foe("The Nemean Lion");
        Do("press O", "wait 1");
        Assert.Equal("Orbit", State(boss));
        var player = Player;
        Do("press Escape");
        player.position = new Vector3(0, 12);
        Do("press Escape");
        Assert.Equal("Idle", State(boss));
        Do("press Space", "wait 1");
        Assert.Equal("Enraged", State(boss));
    }

    [Fact]
    public void TheDenSpawnsWolvesUntilTheBossIsGone()
    {
        Play();
        var den = GameObject.Find("WolfDen");
        Assert.Equal(1, DenWolves().Length);
        Do("wait 300");
        Assert.Equal(2, DenWolves().Length);
        Foe("The Nemean Lion").UpdateHealth(1000);
        Do("wait 2");
        Assert.Equal("Empty", State(den.transform));
        Do("wait 600");
        Assert.Equal(2, DenWolves().Length);
    }

    [Fact]
    public void TheDenKeepsSixWolvesAndNoMore()
    {
        Play();
        Do("wait 1560");
        Assert.Equal(6, DenWolves().Length);
        Do("wait 600");
        Assert.Equal(6, DenWolves().Length);
        DenWolves()[0].UpdateHealth(1000);
        Do("wait 1");
        Assert.Equal(5, DenWolves().Length);
        Do("wait 300");
        Assert.Equal(6, DenWolves().Length);
    }
}
