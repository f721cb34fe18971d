// Starts the game in the Unity stand-in: loads the scene, then runs one command a line until the
// input ends or the game quits.
using System;
using UnityEngine;

Engine.Load(BubbleScene.Build);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
    BubbleScene.Command(line);
