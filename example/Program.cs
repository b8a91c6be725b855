/*
 * Runs a scene with the arguments as player names, echoing each input line with its report.
 */
using System;

GameScene scene = new GameScene(args);
Console.Write(scene.Report());
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.Write("> " + line + "\n" + scene.Run(line));
}
