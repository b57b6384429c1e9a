// Starts the game: loads the menu, then plays each line typed on standard input and shows the screen.
using UnityEngine;

Scenes.Start();
Console.WriteLine(Scenes.Show());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) Console.WriteLine(Scenes.Play(line));
