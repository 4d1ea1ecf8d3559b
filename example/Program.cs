using System;
using UnityEngine;

// The example start: loads the saved prefs, builds the level-choice and shop screens, runs the first
// frame, then carries out one command a line from standard input.
if (args.Length != 1)
{
    Console.WriteLine("usage: dotnet run --project example -- PREFS_FILE");
    return 1;
}
PlayerPrefs.Load(args[0]);
MenuExample menu = new MenuExample();
menu.Frame();
menu.PrintLevels();
Console.WriteLine("fps " + Application.targetFrameRate);
string line;
while ((line = Console.ReadLine()) != null)
{
    menu.Run(line);
}
return 0;
