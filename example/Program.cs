// Starts the game at the main menu and reads commands, one a line, until the input ends or the game quits.
// The first argument, if any, is the file that keeps the saved progress.
using System;
using UnityEngine;

PlayerPrefs.FilePath=args.Length>0 ? args[0] : PlayerPrefs.FilePath;
Host.Register();
Engine.LoadScene("S0_MainMenu");
Engine.Frame(0);
Console.WriteLine(Host.State());
string line;
while(!Engine.HasQuit && (line=Console.ReadLine())!=null)
	if(line.Trim()!="")
		Console.WriteLine(Host.Run(line));
