// Starts the game on the console: builds the scene, starts it, then taps the button that each line
// of standard input names (title_b, go_battle_b, ...) and prints the screen after each tap.
using System;

var scene = new Scene();
scene.Start();
Console.WriteLine(scene.Screen());
for (string line; (line = Console.ReadLine()) != null;)
{
    var button = line.Trim();
    if (button.Length > 0)
        Console.WriteLine(scene.Tap(button) ? scene.Screen() : $"{button} is not on the screen");
}
