using System;
using UnityEngine;

[Serializable]
public class WordJiggleScript : MonoBehaviour
{
	private float scx;
	private float scy;
	public c_wuerfel[] t_wuerfel;
	private Texture2D bmpWuerfel;
	private Font fntWuerfel;
	private Font fntBSWert;
	public int cnt_wuerfel;
	private float wuerfel_timer;
	private string wuerfel_string;
	private bool wuerfeln_fertig;
	private bool wuerfeln_gestartet;
	public int[,] punkte = new int[0, 0];
	public string[,] wort = new string[21, 7];
	public int[] gesamt_punkte = new int[21];
	public int anz_spieler;
	private string gef_wort = string.Empty;
	private string tipp_wort = string.Empty;
	private Rect[] rectWort = new Rect[10];
	private bool wort_ok;
	private Texture2D bmpFalsch;
	private Texture2D bmpRichtig;
	private int wort_punkte;
	private bool tipp_benutzt;
	public int akt_spieler;
	public int[] typ_spieler;
	public string[] name_spieler;
	public int akt_runde;
	public int max_runden;
	public bool spiel_laeuft;
	public bool spiel_pause;
	public string ki_status;
	private float ki_wait_timer;
	private string ki_wait_danach;
	private Texture2D bmpZeitbalken;
	private Rect rectZeitbalken;
	private int denk_zeit = 45;
	private int rest_zeit;
	private float rest_timer;
	private Texture2D bmpSpielfeld;
	private Rect rectSpielfeld;
	private Rect rectReset;
	private Rect rectOK;
	private Rect rectTipp;
	private Rect rectWuerfeln;
	private Rect rectOptionen;
	private Rect rectMenu;
	private Rect rectGrueneFlaeche;
	private Texture2D bmpBonus2;
	private Texture2D bmpBonus3;
	private Texture2D bmpBonus4;
	private int posBonus2;
	private int posBonus3;
	private int posBonus4;
	private GUIScript gui_script;

	public virtual void Awake()
	{
		gui_script = GetComponent<GUIScript>();
		// Seats are 1-based and index 0 is never used. A type of 0 marks an empty seat that
		// Neue_Runde skips, and type 2 is played by Update_KI.
		typ_spieler = new int[] { 0, 1, 2, 0, 0, 0, 0 };
		name_spieler = new string[7];
		// Indexed [round, seat]. Rounds run 1..20 and seats 1..6, so row 0 and column 0 stay
		// unused.
		punkte = new int[21, 7];
		wort = new string[21, 7];
		gesamt_punkte = new int[21];
		hiscore.Init_GC();
		Debug.Log("Android AdMob.init()");
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		Debug.Log("AdMob.createBanner()");
		AdMobAndroid.createBanner("YOUR_ADMOB_PUBLISHER_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
	}

	public virtual void Start()
	{
		utils.DebugLog("Start ...");
		bmpSpielfeld = (Texture2D)Resources.Load("gfx/spielfeld");
		rectSpielfeld = new Rect(0, 0, Screen.width, Screen.height);
		bmpFalsch = (Texture2D)Resources.Load("gfx/falsch");
		bmpRichtig = (Texture2D)Resources.Load("gfx/richtig");
		// Layout is authored for a 1024x768 reference screen. For example, at 2048x1536 both
		// factors are 2, so every rect below doubles.
		scx = Screen.width / 1024.0f;
		scy = Screen.height / 768.0f;
		rectOptionen = new Rect(26 * scx, 10 * scy, 192 * scx, 64 * scy);
		rectTipp = new Rect(704 * scx, 10 * scy, 128 * scx, 64 * scy);
		rectWuerfeln = new Rect(416 * scx, 32 * scy, 256 * scx, 96 * scy);
		rectMenu = new Rect(864 * scx, 10 * scy, 128 * scx, 64 * scy);
		rectReset = new Rect(704 * scx, 572 * scy, 128 * scx, 64 * scy);
		rectOK = new Rect(864 * scx, 572 * scy, 128 * scx, 64 * scy);
		rectGrueneFlaeche = new Rect(35 * scx, 89 * scy, 960 * scx, 460 * scy);
		rectZeitbalken = new Rect(260 * scx, 25 * scy, 412 * scx, 10 * scy);
		bmpZeitbalken = (Texture2D)Resources.Load("gfx/zeit_balken");
		bmpBonus2 = (Texture2D)Resources.Load("gfx/bonus_x2");
		bmpBonus3 = (Texture2D)Resources.Load("gfx/bonus_x3");
		bmpBonus4 = (Texture2D)Resources.Load("gfx/bonus_x4");
		if (utils.cur_lang == "de")
		{
			wortbuch.Init_Buch("wortbuch_de", "bs_deutsch");
		}
		else
		{
			wortbuch.Init_Buch("wortbuch_en", "bs_englisch");
		}
		Init_Wuerfel();
	}

	public virtual void Update()
	{
		if (!spiel_laeuft)
		{
			return;
		}
		// Runs before the menu check so that scheduled CPU actions still fire while a menu is
		// open; "neue_runde" closes the menu itself.
		Update_KI_Wait();
		if (gui_script.menu_modus > 0)
		{
			return;
		}
		if (Input.GetKeyDown("p"))
		{
			if (spiel_pause)
			{
				spiel_pause = false;
			}
			else
			{
				spiel_pause = true;
			}
			utils.DebugLog("pause: " + spiel_pause);
		}
		if (Input.GetKeyDown("w"))
		{
			Start_Wuerfeln();
			wortbuch.Finde_Wort(wuerfel_string);
		}
		if (Input.GetKeyDown("f"))
		{
			utils.DebugLog("wuerfel_string: " + wuerfel_string);
			wortbuch.Finde_Wort(wuerfel_string);
		}
		if (Input.GetKeyDown("e"))
		{
			gui_script.Init_WortEditor();
		}
		if (Input.GetKeyDown("mouse 0"))
		{
			// During a CPU turn, clicks on dice, word, reset, hint and OK are ignored, but options
			// and menu stay usable.
			if (typ_spieler[akt_spieler] != 2)
			{
				Klick_Wuerfel();
				Klick_Wort();
				if (utils.MausRect(rectReset))
				{
					Reset_Wort();
				}
				if (utils.MausRect(rectTipp))
				{
					Init_Tipp();
				}
				if (utils.MausRect(rectOK))
				{
					Init_Eintragen();
				}
			}
			if (utils.MausRect(rectOptionen))
			{
				utils.DebugLog("Optionen");
				gui_script.Init_Optionen(true);
			}
			if (utils.MausRect(rectMenu))
			{
				Abbruch_Spiel();
			}
		}
		Update_Spielinfo();
		Update_KI();
	}

	public virtual void OnGUI()
	{
		if (gui_script.menu_modus > 0)
		{
			return;
		}
		if (!spiel_laeuft)
		{
			return;
		}
		GUI.DrawTexture(rectSpielfeld, bmpSpielfeld);
		if (!wuerfeln_gestartet)
		{
			GUI.skin.label.font = fntWuerfel;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(rectGrueneFlaeche, lang.lang_clicktodice);
		}
		GUI.skin.label.font = gui_script.fnt_menu;
		GUI.contentColor = Color.black;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(gui_script.rect_game_options, lang.lang_options);
		GUI.Label(gui_script.rect_game_tipp, lang.lang_hint);
		GUI.Label(gui_script.rect_game_menu, lang.lang_menu);
		GUI.Label(gui_script.rect_game_reset, lang.lang_reset);
		GUI.Label(gui_script.rect_game_ok, lang.lang_ok);
		Draw_Wuerfel();
		Draw_Tipp();
		Draw_Wort();
		Draw_Bonus();
		Draw_Spielinfo();
		if ((typ_spieler[akt_spieler] == 2) && gui_script.blinken)
		{
			GUI.DrawTexture(rectOK, gui_script.bmpCPU);
		}
	}

	public virtual void Init_Spiel()
	{
		utils.DebugLog("Init_Spiel()");
		Init_Wort();
		max_runden = 16;
		punkte = new int[21, 7];
		for (int r = 1; r <= max_runden; r++)
		{
			for (int x = 1; x <= 6; x++)
			{
				punkte[r, x] = 0;
			}
		}
		wort = new string[21, 7];
		for (int r = 1; r <= max_runden; r++)
		{
			for (int x = 1; x <= 6; x++)
			{
				wort[r, x] = string.Empty;
			}
		}
		akt_spieler = 0;
		akt_runde = 1;
		spiel_laeuft = true;
		// With akt_spieler at 0 and akt_runde at 1, this advances to the first occupied seat
		// without counting a new round.
		Neue_Runde();
	}

	public virtual void Abbruch_Spiel()
	{
		spiel_laeuft = false;
		Abbruch_KI();
		gui_script.Init_Menu();
	}

	public virtual void Start_KI()
	{
		utils.DebugLog("Start_KI() ...");
		ki_status = "warte_wuerfel";
		Start_Wuerfeln();
	}

	public virtual void Update_KI()
	{
		if (typ_spieler[akt_spieler] != 2)
		{
			return;
		}
		if (spiel_pause)
		{
			return;
		}
		// CPU turn as a one-way chain: warte_wuerfel, then finde_wort, then wort_eintragen. The
		// last state has no branch, so the coroutine starts only once per turn.
		if (ki_status == "warte_wuerfel")
		{
			if (wuerfeln_fertig)
			{
				utils.DebugLog("KI: Finde Wort");
				ki_status = "finde_wort";
			}
		}
		else if (ki_status == "finde_wort")
		{
			StartCoroutine_Auto(Eintragen_KI(wortbuch.Finde_Wort(wuerfel_string)));
			ki_status = "wort_eintragen";
		}
	}

	public virtual void Abbruch_KI()
	{
		ki_status = string.Empty;
		ki_wait_timer = 0;
		ki_wait_danach = string.Empty;
		// Also cancels a pending Eintragen_KI, so an aborted game never enters a late CPU word.
		StopAllCoroutines();
	}

	public virtual System.Collections.IEnumerator Eintragen_KI(string was)
	{
		// Fixed two-second delay before the CPU's word is entered.
		yield return new WaitForSeconds(2);
		gef_wort = was;
		Wortpunkte_Berechnen();
		Init_Eintragen();
		yield break;
	}

	public virtual void KI_Wait(float dauer, string danach)
	{
		ki_wait_timer = Time.time + dauer;
		ki_wait_danach = danach;
		utils.DebugLog("KI_Wait() " + Time.time + " " + ki_wait_timer + " " + ki_wait_danach + " " + ki_status);
	}

	public virtual void Update_KI_Wait()
	{
		if (ki_wait_danach == string.Empty)
		{
			return;
		}
		// After Abbruch_KI has cleared the status, a leftover scheduled action never fires.
		if (ki_status == string.Empty)
		{
			return;
		}
		// A timer of 0 means nothing is scheduled. Each branch clears ki_wait_danach first, so an
		// action runs once.
		if ((Time.time > ki_wait_timer) && (ki_wait_timer != 0))
		{
			utils.DebugLog("KI_Wait Aktion: " + ki_wait_danach);
			if (ki_wait_danach == "neue_runde")
			{
				ki_wait_danach = string.Empty;
				gui_script.menu_modus = 0;
				Neue_Runde();
			}
			else if (ki_wait_danach == "punkte_liste")
			{
				ki_wait_danach = string.Empty;
				gui_script.Init_PunkteListe();
			}
			else if (ki_wait_danach == "eintragen")
			{
				ki_wait_danach = string.Empty;
				Wortpunkte_Berechnen();
				Init_Eintragen();
			}
			else if (ki_wait_danach == "menu")
			{
				ki_wait_danach = string.Empty;
				gui_script.Init_Menu();
			}
		}
	}

	public virtual void Init_Eintragen()
	{
		utils.DebugLog("Init_Eintragen()");
		if (wortbuch.Check_Buch(gef_wort) == false)
		{
			// An unknown word is recorded as dashes worth 0 points.
			gef_wort = "----------";
			wort_punkte = 0;
			utils.Klang("wort_false");
		}
		else
		{
			utils.Klang("wort_ok");
		}
		wort[akt_runde, akt_spieler] = gef_wort;
		punkte[akt_runde, akt_spieler] = wort_punkte;
		utils.DebugLog("Werte eintragen: " + wort[akt_runde, akt_spieler] + " " + punkte[akt_runde, akt_spieler]);
		// The total is rebuilt from rounds 1..akt_runde rather than added to, so entering again in
		// the same round overwrites instead of double-counting.
		gesamt_punkte[akt_spieler] = 0;
		for (int x = 1; x <= akt_runde; x++)
		{
			gesamt_punkte[akt_spieler] = gesamt_punkte[akt_spieler] + punkte[x, akt_spieler];
		}
		gui_script.Init_WortEintrag();
	}

	public virtual void Neue_Runde()
	{
		akt_spieler++;
		// Skips empty seats. Once past anz_spieler, the turn wraps to the first occupied seat and
		// the round number increases.
		while ((akt_spieler <= 6) && (typ_spieler[akt_spieler] == 0))
		{
			akt_spieler++;
		}
		if (akt_spieler > anz_spieler)
		{
			akt_spieler = 1;
			while ((akt_spieler < 6) && (typ_spieler[akt_spieler] == 0))
			{
				akt_spieler++;
			}
			akt_runde++;
			utils.DebugLog("Neue Runde ...");
		}
		// Past round 20 the game stops advancing turns. The arrays are sized 21 so that round 20
		// is still a valid index.
		if (akt_runde <= 20)
		{
			utils.DebugLog("Naechster Spieler: " + akt_spieler);
			Reset_Wort();
			Init_Bonus();
			tipp_wort = string.Empty;
			tipp_benutzt = false;
			wuerfeln_gestartet = false;
			// rest_timer stays 0, so the countdown is paused until Draw_Wuerfel sees every die
			// settled.
			rest_zeit = denk_zeit;
			rest_timer = 0;
			for (int r = 1; r <= cnt_wuerfel; r++)
			{
				t_wuerfel[r].zeigen = false;
			}
			if (typ_spieler[akt_spieler] == 2)
			{
				Start_KI();
			}
			else
			{
				Start_Wuerfeln();
			}
		}
		else
		{
			utils.DebugLog("*** Spiel fertig ...");
		}
	}

	public virtual void Draw_Spielinfo()
	{
		// For example, 18 of 45 seconds left gives 40%, so the bar is 0.4 of its full width.
		float prozent = rest_zeit * 100f / denk_zeit;
		Rect rect = rectZeitbalken;
		rect.width = rectZeitbalken.width * prozent / 100;
		GUI.DrawTexture(rect, bmpZeitbalken);
		Rect rect2 = rectZeitbalken;
		rect2.y = 33 * scy;
		rect2.height = 36 * scy;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.contentColor = Color.white;
		GUI.skin.label.font = fntBSWert;
		GUI.Label(rect2, name_spieler[akt_spieler]);
	}

	public virtual void Update_Spielinfo()
	{
		// A rest_timer of 0 means stopped. Ticks are one second apart and the first comes
		// immediately, so the word is auto-entered after about denk_zeit + 1 seconds.
		if ((Time.time > rest_timer) && (rest_timer != 0))
		{
			rest_zeit--;
			if (rest_zeit < 0)
			{
				rest_zeit = 0;
				rest_timer = 0;
				Init_Eintragen();
			}
			rest_timer = Time.time + 1;
		}
	}

	public virtual void Init_Bonus()
	{
		// Random.Range with ints excludes the maximum. The x2 bonus lands on letter 1..3, x3 on
		// 5..6 and x4 on 8..9, all 1-based.
		posBonus2 = UnityEngine.Random.Range(1, 4);
		posBonus3 = UnityEngine.Random.Range(5, 7);
		posBonus4 = UnityEngine.Random.Range(8, 10);
	}

	public virtual void Draw_Bonus()
	{
		if (tipp_benutzt)
		{
			return;
		}
		int r_bs = 64;
		int po_x;
		int po_y;
		// Comes to -26, so bonus position p is drawn at -26 + p*64. For example, p = 1 gives x 38,
		// just under word slot 0 at x 32.
		int start = 70 - (r_bs / 2) - r_bs;
		if (posBonus2 > 0)
		{
			po_x = start + (posBonus2 * r_bs);
			po_y = 540;
			GUI.DrawTexture(new Rect(po_x * scx, po_y * scy, r_bs * scx, r_bs * scy), bmpBonus2);
		}
		if (posBonus3 > 0)
		{
			po_x = start + (posBonus3 * r_bs);
			po_y = 540;
			GUI.DrawTexture(new Rect(po_x * scx, po_y * scy, r_bs * scx, r_bs * scy), bmpBonus3);
		}
		if (posBonus4 > 0)
		{
			po_x = start + (posBonus4 * r_bs);
			po_y = 540;
			GUI.DrawTexture(new Rect(po_x * scx, po_y * scy, r_bs * scx, r_bs * scy), bmpBonus4);
		}
	}

	public virtual void Init_Wort()
	{
		int r_bs = 64;
		for (int r = 0; r < 10; r++)
		{
			// Ten 64-wide slots starting at x 32. Ten matches the word length cap in
			// Klick_Wuerfel.
			int px = 64 + (r * r_bs) - (r_bs / 2);
			int py = 604 - (r_bs / 2);
			rectWort[r] = new Rect(px * scx, py * scy, r_bs * scx, r_bs * scy);
		}
	}

	public virtual void Draw_Wort()
	{
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.contentColor = Color.black;
		for (int r = 0; r < gef_wort.Length; r++)
		{
			if (wort_ok)
			{
				GUI.DrawTexture(rectWort[r], bmpRichtig);
			}
			else
			{
				GUI.DrawTexture(rectWort[r], bmpFalsch);
			}
			GUI.skin.label.font = fntWuerfel;
			GUI.Label(rectWort[r], gef_wort[r].ToString());
		}
		GUI.contentColor = Color.white;
		GUI.skin.label.font = fntBSWert;
		GUI.Label(new Rect(609 * scx, 524 * scy, 68 * scx, 43 * scy), wort_punkte.ToString());
	}

	public virtual void Reset_Wort()
	{
		if (wuerfeln_fertig == false)
		{
			return;
		}
		if (wuerfeln_gestartet == false)
		{
			return;
		}
		for (int r = 1; r <= cnt_wuerfel; r++)
		{
			t_wuerfel[r].zeigen = true;
		}
		gef_wort = string.Empty;
		wort_punkte = 0;
	}

	public virtual void Init_Tipp()
	{
		if (wuerfeln_fertig == false)
		{
			return;
		}
		if (wuerfeln_gestartet == false)
		{
			return;
		}
		Reset_Wort();
		tipp_wort = wortbuch.Finde_Wort(wuerfel_string);
		utils.DebugLog("Init_Tipp() " + wuerfel_string + " tipp_wort: " + tipp_wort);
		tipp_benutzt = true;
		Wortpunkte_Berechnen();
	}

	public virtual void Draw_Tipp()
	{
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.contentColor = Color.grey;
		for (int r = 0; r < tipp_wort.Length; r++)
		{
			GUI.Label(rectWort[r], tipp_wort[r].ToString());
		}
	}

	public virtual void Klick_Wuerfel()
	{
		int cur_w = -1;
		float mx = Input.mousePosition.x;
		// Input.mousePosition has its origin bottom-left and GUI rects top-left, so y is flipped.
		float my = Mathf.Abs(Input.mousePosition.y - Screen.height);
		for (int i = 1; i <= cnt_wuerfel; i++)
		{
			float fl_dist = Vector2.Distance(t_wuerfel[i].center, new Vector2(mx, my));
			// A hit is a circle of radius width/2 around the die centre. Hidden dice are not
			// clickable.
			if (!(fl_dist < (t_wuerfel[i].pos.width / 2)) || (!(t_wuerfel[i].zeigen)))
			{
				continue;
			}
			utils.DebugLog("Klick_Wuerfel: " + i + " mx: " + mx + " " + my);
			cur_w = i;
			break;
		}
		if ((cur_w >= 0) && (gef_wort.Length < 10))
		{
			utils.Klang("click");
			gef_wort = gef_wort + t_wuerfel[cur_w].bs[t_wuerfel[cur_w].akt_seite];
			t_wuerfel[cur_w].zeigen = false;
			wort_ok = wortbuch.Check_Buch(gef_wort);
			Wortpunkte_Berechnen();
		}
	}

	public virtual void Klick_Wort()
	{
		for (int r = 0; r < gef_wort.Length; r++)
		{
			if (!utils.MausRect(rectWort[r]))
			{
				continue;
			}
			string bs = gef_wort[r].ToString();
			gef_wort = gef_wort.Remove(r, 1);
			for (int i = 1; i <= cnt_wuerfel; i++)
			{
				// Gives the letter back to the first hidden die showing the same letter, which may
				// not be the die it came from.
				if (!t_wuerfel[i].zeigen && (t_wuerfel[i].bs[t_wuerfel[i].akt_seite] == bs))
				{
					t_wuerfel[i].zeigen = true;
					break;
				}
			}
			wort_ok = wortbuch.Check_Buch(gef_wort);
			Wortpunkte_Berechnen();
			// gef_wort has changed, so only one letter is removed per click.
			break;
		}
	}

	public virtual void Wortpunkte_Berechnen()
	{
		int bonus2 = 0;
		int bonus3 = 0;
		int bonus4 = 0;
		// A bonus counts only if the word reaches that position. Substring takes pos - 1 because
		// positions are 1-based.
		if ((posBonus2 <= gef_wort.Length) && (tipp_benutzt == false))
		{
			bonus2 = (wortbuch.Get_BSWert(gef_wort.Substring(posBonus2 - 1, 1))) * 2;
		}
		if ((posBonus3 <= gef_wort.Length) && (tipp_benutzt == false))
		{
			bonus3 = (wortbuch.Get_BSWert(gef_wort.Substring(posBonus3 - 1, 1))) * 3;
		}
		if ((posBonus4 <= gef_wort.Length) && (tipp_benutzt == false))
		{
			bonus4 = (wortbuch.Get_BSWert(gef_wort.Substring(posBonus4 - 1, 1))) * 4;
		}
		if (tipp_benutzt == false)
		{
			wort_punkte = ((wortbuch.Get_WortWert(gef_wort)) + bonus2 + bonus3) + bonus4;
		}
		else
		{
			// Once a hint is used, the score is just the letter count, with no letter values and
			// no bonus.
			wort_punkte = gef_wort.Length;
		}
		utils.DebugLog("bonus " + bonus2 + " " + bonus3 + " " + bonus4);
		utils.DebugLog("gef_wort: " + gef_wort + " " + " " + wort_punkte);
	}

	public virtual void Draw_Wuerfel()
	{
		Matrix4x4 save = GUI.matrix;
		GUI.skin.label.font = fntWuerfel;
		GUI.contentColor = Color.black;
		bool all_gone = true;
		for (int i = 1; i <= cnt_wuerfel; i++)
		{
			// A die that is hidden or not yet due to appear keeps the roll from counting as
			// finished.
			if (t_wuerfel[i].zeigen == false)
			{
				all_gone = false;
				continue;
			}
			if (Time.time <= t_wuerfel[i].timer_zeigen)
			{
				all_gone = false;
				continue;
			}
			Rect cur_r = t_wuerfel[i].pos;
			float cur_rot = t_wuerfel[i].rot;
			int cur_s = t_wuerfel[i].akt_seite;
			// During the roll window the die is drawn unrotated, with random vertical jitter and a
			// random face every frame.
			if (Time.time < t_wuerfel[i].timer_ende)
			{
				cur_rot = 0;
				cur_r.y = cur_r.y + (UnityEngine.Random.Range(-50, 50) * scy);
				cur_s = UnityEngine.Random.Range(1, 7);
			}
			GUIUtility.RotateAroundPivot(cur_rot, t_wuerfel[i].center);
			GUI.DrawTexture(cur_r, bmpWuerfel);
			GUI.skin.label.font = fntWuerfel;
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			Rect r_bs = cur_r;
			r_bs.y = r_bs.y - (10 * scy);
			GUI.Label(r_bs, t_wuerfel[i].bs[cur_s]);
			GUI.skin.label.font = fntBSWert;
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			Rect r_wt = cur_r;
			r_wt.y = r_wt.y - (10 * scy);
			GUI.Label(r_wt, t_wuerfel[i].wert[cur_s].ToString());
			// Resets the matrix after each die so that rotations do not stack on the next one.
			GUI.matrix = Matrix4x4.identity;
			if (t_wuerfel[i].klang_los == false)
			{
				t_wuerfel[i].klang_los = true;
				utils.Klang("wuerfel");
			}
		}
		if (all_gone == true)
		{
			if (wuerfeln_fertig == false)
			{
				// Only on the first frame the roll counts as finished: starts the think-time
				// countdown once.
				rest_timer = Time.time;
			}
			wuerfeln_fertig = true;
		}
		GUI.matrix = save;
	}

	public virtual void Init_Wuerfel()
	{
		utils.DebugLog("Init_Wuerfel()");
		TextAsset txt_wuerfel = (TextAsset)Resources.Load("data/wuerfel_" + utils.cur_lang);
		// Format: dice are separated by '#', each holding six comma-separated faces. Line breaks
		// are stripped first, so a die may span lines.
		string neuertext = txt_wuerfel.text.Replace("\n", string.Empty);
		neuertext = neuertext.Replace("\r", string.Empty);
		string[] zeilen = neuertext.Split('#');
		// Holds at most 13 dice, since index 0 is unused.
		t_wuerfel = new c_wuerfel[14];
		int wuerfelzaehler = 0;
		for (int i = 0; i < zeilen.Length; i++)
		{
			// Entries of three characters or fewer, such as the empty piece after a trailing '#',
			// are skipped.
			if (zeilen[i].Length > 3)
			{
				wuerfelzaehler++;
				t_wuerfel[wuerfelzaehler] = new c_wuerfel();
				t_wuerfel[wuerfelzaehler].bs = new string[7];
				t_wuerfel[wuerfelzaehler].wert = new int[7];
				string[] buchstaben = zeilen[i].Split(',');
				for (int seite = 1; seite <= 6; seite++)
				{
					t_wuerfel[wuerfelzaehler].bs[seite] = buchstaben[seite - 1];
					t_wuerfel[wuerfelzaehler].wert[seite] = wortbuch.Get_BSWert(buchstaben[seite - 1]);
				}
				float bs_breit = 60 * scx;
				float posx = UnityEngine.Random.Range(bs_breit, Screen.width - bs_breit);
				float posy = UnityEngine.Random.Range((bs_breit + 50), Screen.height - bs_breit - 120);
				// Start_Wuerfeln overwrites this placement, rotation and face before the dice are
				// shown.
				t_wuerfel[wuerfelzaehler].pos = new Rect(posx * scx, posy * scy, bs_breit, bs_breit);
				t_wuerfel[wuerfelzaehler].center = new Vector2((posx + (bs_breit / 2)) * scx, (posy + (bs_breit / 2)) * scy);
				t_wuerfel[wuerfelzaehler].rot = UnityEngine.Random.Range(-30, 30);
				t_wuerfel[wuerfelzaehler].akt_seite = UnityEngine.Random.Range(1, 7);
				t_wuerfel[wuerfelzaehler].zeigen = false;
			}
		}
		cnt_wuerfel = wuerfelzaehler;
		bmpWuerfel = (Texture2D)Resources.Load("gfx/wuerfel2");
		fntWuerfel = (Font)Resources.Load("fonts/" + utils.fnt_dir + "/fnt_wuerfel");
		fntBSWert = (Font)Resources.Load("fonts/" + utils.fnt_dir + "/fnt_bswert");
	}

	public virtual void Start_Wuerfeln()
	{
		int px;
		int py;
		wuerfeln_fertig = false;
		wuerfeln_gestartet = true;
		for (int i = 1; i <= cnt_wuerfel; i++)
		{
			t_wuerfel[i].akt_seite = UnityEngine.Random.Range(1, 7);
			t_wuerfel[i].zeigen = true;
		}
		Rect r_box = new Rect(rectGrueneFlaeche.x + 20, rectGrueneFlaeche.y, rectGrueneFlaeche.width - (50 * scx), rectGrueneFlaeche.height);
		for (int i = 1; i <= cnt_wuerfel; i++)
		{
			float r_size = 90 * scx;
			// Dice 1..7 go in a row at one third of the area's height. The rest go in a second row
			// at two thirds, shifted right by half a die.
			if (i <= 7)
			{
				px = (int)((r_box.x + ((r_box.width / 7) * (i - 1))) + (r_size / 4));
				py = (int)(r_box.y + (rectGrueneFlaeche.height / 3) - (r_size / 2));
			}
			else
			{
				px = (int)((r_box.x + ((r_box.width / 7) * (i - 1 - 7))) + (r_size / 2) + (r_size / 4));
				py = (int)(r_box.y + ((rectGrueneFlaeche.height / 3) * 2) - (r_size / 2));
			}
			t_wuerfel[i].rot = UnityEngine.Random.Range(-30, 30);
			t_wuerfel[i].pos = new Rect(px, py, r_size, r_size);
			t_wuerfel[i].center = new Vector2(px + (r_size / 2), py + (r_size / 2));
			// Staggered appearance: die i shows at i*0.1 s, then rolls for 0.5 s.
			t_wuerfel[i].timer_zeigen = Time.time + 0.1f + ((i - 1) * 0.1f);
			t_wuerfel[i].timer_ende = t_wuerfel[i].timer_zeigen + 0.5f;
			t_wuerfel[i].klang_los = false;
		}
		wuerfel_string = string.Empty;
		for (int i = 1; i <= cnt_wuerfel; i++)
		{
			// The faces of all dice in index order. The word finder works on this string.
			wuerfel_string = wuerfel_string + t_wuerfel[i].bs[t_wuerfel[i].akt_seite];
		}
		gef_wort = string.Empty;
		wort_ok = false;
		tipp_wort = string.Empty;
	}

	public virtual void Shake_Wuerfel()
	{
		for (int i = 1; i <= 13; i++)
		{
			// Expects scene objects named wuerfel_1 to wuerfel_13 to exist.
			GameObject mein_wuerfel = GameObject.Find("wuerfel_" + i);
			int force = 1000;
			mein_wuerfel.rigidbody.AddForceAtPosition(new Vector3(UnityEngine.Random.Range(-force, force), UnityEngine.Random.Range(0, force), UnityEngine.Random.Range(-force, force)), mein_wuerfel.transform.position);
		}
		wuerfel_timer = Time.time + 1;
	}

	public virtual void Update_PhysikWuerfel()
	{
	}

	public virtual void Init_PhysikWuerfel()
	{
		for (int i = 1; i <= 13; i++)
		{
			GameObject mein_wuerfel = GameObject.Find("wuerfel_" + i);
			BoxCollider mein_coll = (BoxCollider)mein_wuerfel.AddComponent(typeof(BoxCollider));
			mein_coll.size = new Vector3(2, 2, 2);
			Vector3 coll_center = mein_coll.center;
			coll_center.y = 1;
			mein_coll.center = coll_center;
			Rigidbody mein_body = (Rigidbody)mein_wuerfel.AddComponent(typeof(Rigidbody));
			mein_body.mass = 3;
		}
	}
}
