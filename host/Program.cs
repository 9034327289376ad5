// The start: a console program doing Unity's part for the game's scripts. It builds each level
// (Levels), runs one command a line from standard input as frames (Play) and prints the screen.
// PlayerPrefs are kept in playerprefs.txt in the working directory.
using System;
using UnityEngine;

Engine.UsePlayerPrefsFile("playerprefs.txt");
Engine.buildLevel = Levels.Build;
Engine.LoadLevel("title");
Engine.Frame(default, false);
Console.WriteLine(Play.Usage);
Console.Write(Play.Screen());
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    try
    {
        Play.Run(line);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine(Play.Usage);
    }
    Console.Write(Play.Screen());
}
