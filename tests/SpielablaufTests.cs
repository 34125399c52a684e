using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Spiel;

public class SpielablaufTests
{
	static readonly string[] Menu = { "Single player", "Multiplayer", "Options", "Highscores", "Help", "Quit" };

	[Fact]
	public void Start_zeigt_das_Menu_mit_Klang_und_Werbebanner()
	{
		Starten();
		// The menu texture is the first thing drawn in the frame; sound and banner show up as
		// lines that the AudioSource and AdMob stubs write.
		Assert.StartsWith("texture gfx/menu ", Bild);
		foreach (string text in Menu) Assert.Contains("label \"" + text + "\"", Bild);
		Assert.Contains("AudioSource.Play sound/menu", Ausgabe.ToString());
		Assert.Contains("AdMob banner smartBanner at BottomCenter", Ausgabe.ToString());
	}

	[Fact]
	public void Sprache_Deutsch_und_Englisch_mit_ihren_Wuerfeln()
	{
		foreach (string sprache in new[] { "en_US.UTF-8", "de_DE.UTF-8" })
		{
			Starten(sprache);
			string kurz = sprache.Substring(0, 2);
			string[] texte = kurz == "de" ? new[] { "Einzelspieler", "Mehrspieler", "Optionen", "Bestenliste", "Hilfe", "Beenden" } : Menu;
			foreach (string text in texte) Assert.Contains("label \"" + text + "\"", Bild);
			Einzelspiel();
			// Newlines are dropped, then each die gets one comma list of sides between # marks;
			// each shown letter must come from its own die's list.
			string[] wuerfel = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources/data/wuerfel_" + kurz + ".txt")).Replace("\n", "").Split('#');
			for (int i = 1; i <= 13; i++)
			{
				Rect r = Jiggle.t_wuerfel[i].pos;
				Assert.Contains(Seite(i), wuerfel[i - 1].Split(','));
				Assert.Contains("label \"" + Seite(i) + "\" " + new Rect(r.x, r.y - 10, r.width, r.height), Bild);
			}
			// 900 40 leaves the game, as Spiel_verlassen checks, and 100 600 in the menu opens the
			// help.
			Tu("click 900 40", "click 100 600");
			Assert.StartsWith("texture gfx/hilfe_" + kurz + " ", Bild);
		}
	}

	[Fact]
	public void Einzelspiel_Wort_Punkte_Wortliste_und_Bestenliste_nach_Runde_16()
	{
		Starten();
		Einzelspiel();
		string wort = wortbuch.Finde_Wort(Wuerfel_String());
		Lege(wort);
		Assert.Contains("texture gfx/richtig ", Bild);
		Assert.Contains(Punkte_Label(Punkte(wort)), Bild);
		// Clears the laid word: every die shows again and the score reads 0.
		Tu("click 750 600");
		Assert.True(Enumerable.Range(1, 13).All(i => Jiggle.t_wuerfel[i].zeigen));
		Assert.Contains(Punkte_Label(0), Bild);
		Lege(wort);
		// Taken before OK, because Punkte reads the bonus fields from the board in the current
		// frame.
		int punkte = Punkte(wort);
		Tu("click 900 600");
		Assert.StartsWith("texture gfx/punkte_block ", Bild);
		Assert.Contains("label \"" + wort[0] + "\" " + new Rect(65, 65, 32, 32), Bild);
		Assert.Contains("label \"" + punkte + "\" " + new Rect(350, 65, 200, 32), Bild);
		Tu("click 900 590", "wait 0.5");
		Assert.Equal(2, Jiggle.akt_runde);
		Runden(15);
		Assert.StartsWith("texture gfx/eintrag ", Bild);
	}

	[Fact]
	public void Buchstabe_zuruecknehmen()
	{
		Starten();
		Einzelspiel();
		Klick_Wuerfel(1);
		Klick_Wuerfel(2);
		Klick_Wuerfel(3);
		// This point lies in the second slot, 96 to 160 across and 572 to 636 down; the third
		// letter then moves into it.
		Tu("click 128 604");
		Assert.Contains("label \"" + Seite(1) + "\" " + new Rect(32, 572, 64, 64), Bild);
		Assert.Contains("label \"" + Seite(3) + "\" " + new Rect(96, 572, 64, 64), Bild);
		Assert.DoesNotContain(" " + new Rect(160, 572, 64, 64) + " RGBA", Bild);
		Assert.True(Jiggle.t_wuerfel[2].zeigen);
		Assert.Contains(Punkte_Label(Punkte(Seite(1) + Seite(3))), Bild);
	}

	[Fact]
	public void Tipp_zeigt_das_laengste_Wort_grau_ohne_Bonusfelder()
	{
		Starten();
		Einzelspiel();
		string tipp = wortbuch.Finde_Wort(Wuerfel_String());
		Assert.True(wortbuch.Check_Buch(tipp));
		Tu("click 750 40");
		for (int r = 0; r < tipp.Length; r++)
		{
			Assert.Contains("label \"" + tipp[r] + "\" " + new Rect(32 + r * 64, 572, 64, 64) + " " + Color.grey, Bild);
		}
		Assert.DoesNotContain("bonus_x", Bild);
		Lege(tipp);
		Assert.Contains(Punkte_Label(tipp.Length), Bild);
	}

	[Fact]
	public void Mehrspieler_Einstellung_bleibt_fuer_das_naechste_Mal()
	{
		Starten();
		Mehrspieler(1, 2);
		// Anna reaches the field because Engine.click still holds 200 200, inside the field at 128
		// to 480, 175 to 239.
		Tu("click 200 200", "type Anna", "click 900 600", "wait 0.5");
		Assert.Equal(0, Gui.menu_modus);
		Assert.Contains("label \"Anna\"", Bild);
		Engine.End();
		Neu_Starten();
		Tu("click 500 300");
		Assert.Contains("textfield \"Anna\" " + new Rect(128, 175, 352, 64), Bild);
		// Seat types survive the new run; index 0 of typ_spieler is unused.
		Assert.Equal(new[] { 1, 2, 0, 0, 0, 0 }, Jiggle.typ_spieler.Skip(1));
		Tu("click 100 600");
		Assert.StartsWith("texture gfx/menu ", Bild);
	}

	[Fact]
	public void Mehrspieler_Computer_spielt_mit_Punkten_bis_Runde_16()
	{
		Starten();
		Mehrspieler(1, 2);
		Tu("click 900 600");
		Runden(1);
		Tu("wait 2");
		string wort = wortbuch.Finde_Wort(Wuerfel_String());
		int punkte = Punkte(wort);
		Tu("wait 3");
		Assert.Equal(wort, Jiggle.wort[1, 2]);
		Assert.True(wortbuch.Check_Buch(wort));
		Assert.Equal(punkte, Jiggle.punkte[1, 2]);
		Assert.True(punkte > 0);
		Tu("wait 2");
		Assert.StartsWith("texture gfx/punkte_alle ", Bild);
		Assert.Contains("label \"" + Jiggle.punkte[1, 2] + "\" " + new Rect(256, 64, 64, 32), Bild);
		Tu("wait 2");
		Assert.Equal(2, Jiggle.akt_runde);
		Assert.Equal(1, Jiggle.akt_spieler);
		// Each later round: OK and Weiter for the player, then 8.5 seconds covering the computer
		// seat's turn and the score screens.
		for (int r = 2; r <= 16; r++) Tu("click 900 600", "click 900 590", "wait 8.5");
		Assert.StartsWith("texture gfx/punkte_alle ", Bild);
		Tu("click 900 590", "wait 0.5");
		Assert.StartsWith("texture gfx/menu ", Bild);
	}

	[Fact]
	public void Bestenliste_blaettert_rundum()
	{
		Starten();
		PlayerPrefs.SetString("hs_name_7", "Sieben");
		Tu("click 500 490");
		Assert.Contains("label \"6\"", Bild);
		// Six places per page, so the name stored for place 7 comes on the next page.
		Assert.DoesNotContain("label \"7\"", Bild);
		Tu("click 900 600");
		Assert.Contains("label \"Sieben\"", Bild);
		Tu("click 100 600", "click 100 600");
		// Two pages back from page 2 goes past the first and wraps round, where a label 100 is
		// expected.
		Assert.Contains("label \"100\"", Bild);
		Tu("click 900 600", "click 900 80");
		Assert.Contains("label \"1\"", Bild);
		Tu("click 540 600");
		Assert.StartsWith("texture gfx/menu ", Bild);
	}

	[Fact]
	public void Bestenlisteneintrag_bleibt_im_naechsten_Lauf()
	{
		Starten();
		PlayerPrefs.SetString("hs_name_1", "Alt");
		Einzelspiel();
		Tu("click 900 600", "click 900 590", "wait 0.5");
		Runden(15);
		// Place 1 on the entry screen puts the new score above the stored Alt.
		Assert.Contains("label \"1\" " + new Rect(64, 384, 96, 64), Bild);
		Tu("click 300 400", "type Neu", "click 400 550");
		Assert.Equal(0, PlayerPrefs.GetInt("gamecenter_eintrag", 1));
		Tu("click 900 590");
		Assert.StartsWith("texture gfx/menu ", Bild);
		Engine.End();
		Neu_Starten();
		Tu("click 500 490");
		// Rows are 64 apart: the new entry at 192, with Alt pushed down to 256.
		Assert.Contains("label \"Neu\" " + new Rect(192, 192, 480, 64), Bild);
		Assert.Contains("label \"Alt\" " + new Rect(192, 256, 480, 64), Bild);
	}

	[Fact]
	public void Optionen_Klang_aus_Bestenliste_loeschen_und_zurueck_ins_Spiel()
	{
		Starten();
		PlayerPrefs.SetString("hs_name_1", "Alt");
		Tu("click 500 400");
		Assert.Contains("texture gfx/haken", Bild);
		Tu("click 600 250", "click 100 590");
		Assert.DoesNotContain("texture gfx/haken", Bild);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Assert.Equal("---", PlayerPrefs.GetString("hs_name_1", ""));
		Tu("click 900 590");
		Assert.StartsWith("texture gfx/menu ", Bild);
		// Emptied so the check below sees only output from the game started afterwards.
		Ausgabe.GetStringBuilder().Clear();
		Einzelspiel();
		Tu("click 100 40", "click 900 590", "wait 0.5");
		Assert.StartsWith("texture gfx/spielfeld ", Bild);
		Assert.DoesNotContain("AudioSource.Play", Ausgabe.ToString());
	}

	[Fact]
	public void Hilfe_und_zurueck()
	{
		Starten();
		Tu("click 100 600");
		Assert.StartsWith("texture gfx/hilfe_en ", Bild);
		Tu("click 500 590");
		Assert.StartsWith("texture gfx/menu ", Bild);
	}

	[Fact]
	public void Spiel_verlassen()
	{
		Starten();
		Einzelspiel();
		Tu("click 900 40");
		Assert.False(Jiggle.spiel_laeuft);
		Assert.StartsWith("texture gfx/menu ", Bild);
		// auch während der Computer sein Wort gleich einträgt
		Neu_Starten();
		Mehrspieler(2);
		// Waiting on after leaving must still leave the round 1 entry for the computer seat empty.
		Tu("click 900 600", "wait 2", "click 900 40", "wait 3");
		Assert.StartsWith("texture gfx/menu ", Bild);
		Assert.Equal("", Jiggle.wort[1, 1]);
	}

	[Fact]
	public void Tasten_p_haelt_den_Computer_an_und_w_wuerfelt_neu()
	{
		Starten();
		Mehrspieler(2, 1);
		// key p presses p for one frame; after it the game is still in menu mode 0 after 10
		// seconds, and mode 14 comes within 3 seconds of a second p.
		Tu("click 900 600", "wait 0.5", "key p", "wait 10");
		Assert.Equal(0, Gui.menu_modus);
		Tu("key p", "wait 3");
		Assert.Equal(14, Gui.menu_modus);
		Tu("wait 3");
		Assert.Equal(2, Jiggle.akt_spieler);
		Tu("wait 2");
		Klick_Wuerfel(1);
		Tu("key w", "wait 2");
		Assert.True(Enumerable.Range(1, 13).All(i => Jiggle.t_wuerfel[i].zeigen));
		Assert.DoesNotContain(" " + new Rect(32, 572, 64, 64) + " RGBA", Bild);
	}

	[Fact]
	public void Worteditor_speichert_laedt_und_kehrt_ins_Spiel_zurueck()
	{
		Starten();
		Einzelspiel();
		Tu("key e", "click 100 60", "type haus", "click 800 350");
		Assert.Equal("HAUS", PlayerPrefs.GetString("ubook_0", ""));
		Tu("click 100 60", "type maus", "click 800 450");
		// After the click at 800 450 the field shows the saved HAUS, not the typed maus.
		Assert.Contains("textfield \"HAUS\" " + new Rect(32, 32, 512, 64), Bild);
		Tu("click 600 700");
		Assert.Contains("scrollbar 89 ", Bild);
		Tu("click 900 700", "wait 0.5");
		Assert.Equal(0, Gui.menu_modus);
		Assert.StartsWith("texture gfx/spielfeld ", Bild);
	}

	[Fact]
	public void Bildschirmfoto_nimmt_die_naechste_freie_Nummer()
	{
		Starten();
		// Holds left shift and presses s in one frame; each press takes the next free number in
		// save/ under the run's folder.
		Tu("key shift s", "key shift s");
		Assert.True(File.Exists("save/screen0001.png"));
		Assert.True(File.Exists("save/screen0002.png"));
	}

	[Fact]
	public void Beenden_endet_den_Lauf_und_behaelt_PlayerPrefs()
	{
		Starten();
		PlayerPrefs.SetInt("sound", 0);
		Engine.Run(new StringReader("click 900 600\nscreen\n"));
		// The click quits, so Run stops before the screen line; End still writes PlayerPrefs.txt.
		Assert.DoesNotContain("texture", Ausgabe.ToString());
		Assert.Contains("sound=0", File.ReadAllText("PlayerPrefs.txt"));
	}
}
