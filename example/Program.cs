// Starts the game on the engine stand-in: prefs from prefs.txt in the working folder, then the
// splash scene, then one command a line from standard input until quit or the end of input.
using System;
using UnityEngine;

PlayerPrefs.Load("prefs.txt");
Player.Start();
string line;
while ((line = Console.ReadLine()) != null && Player.Execute(line))
{
}
PlayerPrefs.Save();
