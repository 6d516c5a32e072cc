using System;

/// <summary>The README's start command: boots the start screen and reads a player's typed commands.</summary>
public static class Program
{
    public static void Main()
    {
        ExampleHost.Boot();
        Console.WriteLine("Type commands (tap NAME, call NAME METHOD [ARGS], type NAME TEXT, key KEY, point X Y, press, release, wait SECONDS, set NAME VALUE, show [NAME], quit). Try: show");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!ExampleHost.Execute(line))
                break;
        }
    }
}
