// The start: builds the game's world and plays it from the commands typed on standard input, one a
// line, until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var world = World.Build();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(world.Do(line));
    }
}
