// The start: what the Unity player does for this game (create the scene's objects and run frames).
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("The game's scenes are not built yet.");
        return 0;
    }
}
