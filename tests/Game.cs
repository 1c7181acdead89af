// Each test plays a fresh world, built by the start's own call, with fresh PlayerStats.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
    protected readonly World world;

    protected Game()
    {
        typeof(PlayerStats).TypeInitializer.Invoke(null, null);
        world = World.Build();
    }

    protected string Do(params string[] lines) => string.Concat(lines.Select(world.Do));

    protected string Show() => world.Show();

    // From the main menu straight into the game.
    protected void Play() => Do("click StartButton", "click PlayButton");

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
