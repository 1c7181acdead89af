// Each test plays a fresh world, built by the start's own call, with fresh PlayerStats, through the
// start's commands; a script's exception logged on the way fails the test.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    // PlayerStats as its static initialiser left it, taken before any game.
    static readonly Dictionary<FieldInfo, object> initial = typeof(PlayerStats)
        .GetFields(BindingFlags.Static | BindingFlags.Public).ToDictionary(f => f, f => f.GetValue(null));
    protected readonly World world;
    readonly StringWriter log = new StringWriter();

    protected Game()
    {
        foreach (var (field, value) in initial)
            field.SetValue(null, value is List<KeyCode> keys ? new List<KeyCode>(keys) : value);
        Console.SetOut(log);
        world = World.Build();
    }

    public void Dispose() => Assert.DoesNotContain("Error", log.ToString());

    protected string Do(params string[] lines) => string.Concat(lines.Select(world.Do));
    protected string Show() => world.Show();
    protected string Screens() => Show().Split('\n')[1];

    // From the main menu straight into the game, once its Start calls have run.
    protected void Play() => Do("click StartButton", "click PlayButton", "wait 1");

    protected static Transform Player => GameObject.FindWithTag("Player").transform;
    protected static Enemy Foe(string type) => Object.FindObjectsOfType<Enemy>().First(e => e.enemyType == type);
    protected static string State(Component c) => c.GetComponent<Animator>().stateName;
    protected static EnemyProjectile[] EnemyShots() => Object.FindObjectsOfType<EnemyProjectile>();

    // Puts the player where a long walk would take it.
    protected void Stand(float x, float y)
    {
        Player.position = new Vector3(x, y);
        Do("wait 1");
    }

    protected void AimAt(Vector3 p) => Do(string.Format(CultureInfo.InvariantCulture, "aim {0} {1}", p.x, p.y));

    // Walks to the shrine and takes an ability.
    protected void Choose(string ability) => Do("hold 72 A", "hold 36 S", "wait 1", "press E", "click " + ability + "Button");
}
