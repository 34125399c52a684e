using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Hilfen der Tests: das Spiel wie der Start es baut, gesteuert mit den Befehlen des Engine-Ersatzes
static class Spiel
{
	public static StringWriter Ausgabe;

	// jeder Test in einem neuen Arbeitsordner (PlayerPrefs, save/)
	public static void Starten(string sprache = "en_US.UTF-8")
	{
		// A fresh folder for each call, so runs never share PlayerPrefs.txt or save/.
		string ordner = Path.Combine(AppContext.BaseDirectory, "runs", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(ordner);
		// LoadScene and End read and write PlayerPrefs.txt relative to this folder, so a new
		// folder starts with no stored prefs.
		Environment.CurrentDirectory = ordner;
		Neu_Starten(sprache);
	}

	// ein weiterer Lauf im selben Ordner
	public static void Neu_Starten(string sprache = "en_US.UTF-8")
	{
		// Must be set before the scene loads, as systemLanguage reads it.
		Environment.SetEnvironmentVariable("LANG", sprache);
		Ausgabe = new StringWriter();
		// The stubs report sounds and banners on the console; capturing it lets tests check them.
		Console.SetOut(Ausgabe);
		Szene.Laden();
	}

	public static void Tu(params string[] befehle)
	{
		foreach (string b in befehle) Engine.Command(b);
	}

	public static string Bild { get { return Engine.LastFrame; } }

	public static WordJiggleScript Jiggle { get { return GameObject.Find("WordJiggle").GetComponent(typeof(WordJiggleScript)) as WordJiggleScript; } }

	public static GUIScript Gui { get { return GameObject.Find("WordJiggle").GetComponent(typeof(GUIScript)) as GUIScript; } }

	public static string Seite(int i)
	{
		return Jiggle.t_wuerfel[i].bs[Jiggle.t_wuerfel[i].akt_seite];
	}

	public static string Wuerfel_String()
	{
		return string.Concat(Enumerable.Range(1, 13).Select(Seite));
	}

	public static void Klick_Wuerfel(int i)
	{
		Vector2 c = Jiggle.t_wuerfel[i].center;
		// Truncating the centre keeps the click inside the die, as UnderClick needs strictly inner
		// points.
		Tu("click " + (int)c.x + " " + (int)c.y);
	}

	// klickt für jeden Buchstaben einen Würfel an, der ihn zeigt
	public static void Lege(string wort)
	{
		foreach (char bs in wort)
		{
			// Only shown dice count, so a letter used twice needs two shown dice; First throws
			// when none is left.
			Klick_Wuerfel(Enumerable.Range(1, 13).First(i => Jiggle.t_wuerfel[i].zeigen && Seite(i) == bs.ToString()));
		}
	}

	public static void Einzelspiel()
	{
		Tu("click 500 200", "wait 2.5");
	}

	// Mehrspieler mit den Sitzen (1 Spieler, 2 Computer) in dieser Reihenfolge, die übrigen aus
	public static void Mehrspieler(params int[] typen)
	{
		Tu("click 500 300");
		for (int y = 1; y <= 6; y++)
		{
			// Type 0 clicks x 850, 1 x 650, 2 x 750; rows are 64 apart, seat 1 at y 200 and seat 6
			// at 520.
			int x = new[] { 850, 650, 750 }[y <= typen.Length ? typen[y - 1] : 0];
			Tu("click " + x + " " + (200 + (y - 1) * 64));
		}
	}

	public static int Bonus(int faktor)
	{
		string zeile = Bild.Split('\n').FirstOrDefault(z => z.StartsWith("texture gfx/bonus_x" + faktor));
		// Slot from the whole part of the texture's x: (x + 26) / 64, so x 38 gives slot 1 and x
		// 102 slot 2; 0 when no such texture was drawn.
		return zeile == null ? 0 : (int.Parse(zeile.Split(':', '.')[1]) + 26) / 64;
	}

	// Buchstabenwerte und die Bonusfelder x2, x3, x4, die das Bild zeigt
	public static int Punkte(string wort)
	{
		int punkte = wort.Sum(bs => wortbuch.Get_BSWert(bs.ToString()));
		for (int f = 2; f <= 4; f++)
		{
			int pos = Bonus(f);
			// Slots count from 1; the letter there adds f times its value on top of the plain sum,
			// e.g. values 1 and 3 with x2 on slot 2 give 1 + 3 + 6 = 10.
			if (pos <= wort.Length) punkte += f * wortbuch.Get_BSWert(wort[pos - 1].ToString());
		}
		return punkte;
	}

	public static string Punkte_Label(int punkte)
	{
		// Must match Rect.ToString exactly, as the frame is compared as text.
		return "label \"" + punkte + "\" " + new Rect(609, 524, 68, 43);
	}

	// Runden mit leerem Wort: OK, dann Weiter
	public static void Runden(int anzahl)
	{
		for (int r = 0; r < anzahl; r++) Tu("wait 2", "click 900 600", "click 900 590", "wait 0.5");
	}
}
