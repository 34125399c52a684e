/*
 * Checks single rules, each on a fresh run: wortbuch lookups and anagram search, scores with bonus
 * fields and the ten-letter limit, the 45-second clock, high-score insertion and turns that skip
 * seats set to off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Spiel;

public class RegelTests
{
	[Fact]
	public void Woerterbuch_und_Anagrammsuche()
	{
		Starten();
		Assert.True(wortbuch.Check_Buch("house"));
		Assert.False(wortbuch.Check_Buch("HOUSX"));
		Assert.False(wortbuch.Check_Buch(""));
		// Repeats count: TOXB has one O, so BOOT fails.
		Assert.True(wortbuch.kommen_alle_bs_vor("BOOT", "TOXBO"));
		Assert.False(wortbuch.kommen_alle_bs_vor("BOOT", "TOXB"));
		wortbuch.g_wort = new[] { "AB", "CAB", "BOX", "" };
		// CAB is expected over AB, though both come from BCAX, and the empty entry when nothing
		// fits QQ.
		Assert.Equal("CAB", wortbuch.Finde_Wort("BCAX"));
		Assert.Equal("", wortbuch.Finde_Wort("QQ"));
	}

	[Fact]
	public void Punkte_mit_allen_Bonusfeldern_und_hoechstens_zehn_Buchstaben()
	{
		Starten();
		Einzelspiel();
		// Eleven clicks, yet the expected score uses only dice 1 to 10, and die 11 must still
		// show.
		for (int i = 1; i <= 11; i++) Klick_Wuerfel(i);
		string wort = string.Concat(Enumerable.Range(1, 10).Select(Seite));
		Assert.Contains(Punkte_Label(Punkte(wort)), Bild);
		Assert.True(Jiggle.t_wuerfel[11].zeigen);
		Assert.Contains("texture gfx/falsch ", Bild);
		// Buchstabenwerte auch ohne # nach dem letzten Eintrag; der Wert des Buchstabens an einer Stelle
		File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources/data/bs_probe.txt"), "A,1,1#\nB,1,3");
		wortbuch.Init_Buch("wortbuch_en", "bs_probe");
		// The value is the third field, read from the last line even though it has no closing #.
		Assert.Equal(3, wortbuch.Get_BSWert("B"));
		Assert.Equal(3, wortbuch.Get_BSWertAnPos("BA", 0));
	}

	[Fact]
	public void Ein_Wort_das_nicht_im_Buch_steht_zaehlt_null()
	{
		Starten();
		Einzelspiel();
		Klick_Wuerfel(13);
		Klick_Wuerfel(1);
		Tu("click 900 600");
		Assert.Equal("----------", Jiggle.wort[1, 1]);
		Assert.Equal(0, Jiggle.punkte[1, 1]);
	}

	[Fact]
	public void Die_Uhr_traegt_das_Wort_nach_45_Sekunden_ein()
	{
		Starten();
		Einzelspiel();
		string wort = wortbuch.Finde_Wort(Wuerfel_String());
		Lege(wort);
		Tu("wait 44");
		Assert.Equal(0, Gui.menu_modus);
		Tu("wait 3");
		Assert.Equal(wort, Jiggle.wort[1, 1]);
		Assert.True(Jiggle.punkte[1, 1] > 0);
	}

	[Fact]
	public void Bestenliste_fuegt_ein_und_schiebt_nach_unten()
	{
		Starten();
		hiscore.Make_Eintrag("A", 30);
		hiscore.Make_Eintrag("B", 10);
		hiscore.Make_Eintrag("C", 10);
		// A new score goes above equal ones already listed, so C sits before B and 10 earns place
		// 2; index 0 is unused.
		Assert.Equal(2, hiscore.Get_HSPlatz(10));
		Assert.Equal(new[] { "A", "C", "B", "---" }, hiscore.hs_name.Skip(1).Take(4));
		Assert.Equal(new[] { 30, 10, 10, 0 }, hiscore.hs_punkte.Skip(1).Take(4));
	}

	[Fact]
	public void Reihum_nur_die_Sitze_die_nicht_aus_sind()
	{
		Starten();
		Mehrspieler(0, 1, 1);
		Tu("click 900 600", "wait 0.5");
		// Seat 1 is off, so seat 2 plays first.
		Assert.Equal(2, Jiggle.akt_spieler);
		Tu("click 900 600", "click 900 590", "wait 0.5", "click 900 600", "click 100 100", "wait 0.5");
		Assert.Equal(14, Gui.menu_modus);
		Tu("click 900 590", "wait 0.5", "click 900 590", "wait 0.5");
		Assert.Equal(2, Jiggle.akt_runde);
		Assert.Equal(2, Jiggle.akt_spieler);
	}
}
