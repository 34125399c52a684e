// Der Start: tut, was in Unity die Szene tut, und nicht mehr: ein GameObject mit GUIScript, WordJiggleScript
// und ScreenshotScript, dann die Schleife des Engine-Ersatzes (Befehle von der Standardeingabe).
using System;
using UnityEngine;

public static class Szene
{
	public static void Laden()
	{
		Engine.LoadScene();
		GameObject spiel = new GameObject("WordJiggle");
		spiel.AddComponent(typeof(GUIScript));
		spiel.AddComponent(typeof(WordJiggleScript));
		spiel.AddComponent(typeof(ScreenshotScript));
		Engine.Play();
	}

	public static void Main()
	{
		Laden();
		Engine.Run(Console.In);
	}
}
