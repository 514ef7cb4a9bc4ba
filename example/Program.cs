/*
 * Starts the game: registers the scenes, loads the main menu and then runs one typed command a
 * line, standing in for touches, keys and physics contacts, until the input ends.
 */
using System;
using UnityEngine;

Scenes.Register ();
Application.LoadLevel ("MainMenu");
string line;
while ((line = Console.ReadLine ()) != null) {
	Commands.Run (line);
}
