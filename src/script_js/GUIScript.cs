/*
 * Runs the game's screens (main menu, multiplayer setup, word editor, per-player word and score
 * views, highscore list and entry, options, help) as a state machine keyed by menu_modus. In
 * Update, a left-button press calls the current screen's Update_ handler, and OnGUI calls the
 * matching Draw_ method; in mode 0 neither does anything, which leaves the screen to
 * WordJiggleScript. Each Init_ method loads that screen's background into bmpHG and then sets
 * menu_modus, so screen changes should go through an Init_ method. Layout is written in 1024x768
 * units and multiplied by scx/scy, which Start computes. Player slots 1 to 6, their types, names
 * and scores live in arrays on game_script that this class reads and writes.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class GUIScript : MonoBehaviour{

	//modus-Zaehler
	public       int       menu_modus;      //Spielablauf-Zaehler
	/// <summary>
	/// Set only in Init_WortEditor to the mode that was active when the editor opened;
	/// Update_WortEditor uses it to return to the game (0) or else to the main menu.
	/// </summary>
	public       int       alt_menu_modus;  //Spielablauf-Zaehler
	public       Font      fntPunkte;       //Font-Variable
	private      Font      fntHiscore;      //Font-Variable
	private      Font      fntLeiste;       //Font-Variable
	
	private      string    eintrag_name;    //Hiscoreeintrag
	private      int       eintrag_platz;   //Hiscoreeintrag
	private      int       eintrag_punkte;  //Hiscoreeintrag
	
	/// <summary>
	/// The 11 visible editor rows, a window onto wortbuch.user_book that starts at index
	/// editor_zeiger.
	/// </summary>
	private      string[]  stringWort;      //Neue Woerter
	private      Rect[]    rectWort;        //Rechteck
	private      Font      fntWort;         //Font-Variable
	/// <summary>
	/// Index in user_book of the first visible row; row x maps to user_book[editor_zeiger + x] in
	/// both Hole_UserWorte and Setze_UserWorte.
	/// </summary>
	private      int       editor_zeiger;   //Zeiger Woerterliste
	private      int       editor_scroll;   //Zeiger Woerterliste
	/// <summary>
	/// Value of editor_scroll seen in the previous OnGUI pass; a difference means the user
	/// scrolled.
	/// </summary>
	private      int       alt_editor_scroll;   //Zeiger Woerterliste
	/// <summary>
	/// Name of the control that had focus in the previous OnGUI pass; it starts empty, so the first
	/// focused field counts as a change.
	/// </summary>
	private      string    alt_user_focus = "";
	
	private      Texture2D bmpKnopf;            //Texture-Variable
	public       Texture2D bmpCPU;              //Texture-Variable
	private      Texture2D bmpFinale;           //Texture-Variable
	
	//Zeitsteuerung
	private      float     blink_timer;     //Zeitvariable
	/// <summary>
	/// Flipped every 0.3 s in Update; the CPU button texture is drawn only while it is true, so it
	/// blinks.
	/// </summary>
	public       bool      blinken;         //Blinker bei CPU
	/// <summary>
	/// Set in Init_WortEintrag when no active slot follows the current player, and in single-player
	/// mode on the final round.
	/// </summary>
	public       bool      letzter_spieler; //merken, dass der letzte Spieler spielt
	private      Texture2D bmpHaken;
	/// <summary>
	/// True when the options screen was opened from a running game, so OK returns to mode 0 instead
	/// of the menu.
	/// </summary>
	private      bool      option_ingame;
	
	/// <summary>
	/// Factor from 1024-wide layout units to screen pixels; on a 2048x1536 screen scx = scy = 2, so
	/// the rect (352,172,320,64) becomes (704,344,640,128). Valid only after Start.
	/// </summary>
	public       float     scx;
	public       float     scy;
	private      int       orient;
	
	/// <summary>
	/// Replaced by each Init_ method and drawn full screen at rectHG by each Draw_ method.
	/// </summary>
	private 	 Texture2D	bmpHG;			//Hintergrund
	private		 Rect		rectHG;			//Hintergrund
	
	/// <summary>
	/// 1 means on, 0 means off; read from PlayerPrefs key "gamecenter_eintrag" with default 1, and
	/// toggled and stored again in Update_HighscoreEintrag.
	/// </summary>
	private      int       gamecenter_eintrag;
	
	//Menue-Buttons
	private      Rect      rect_btn_singleplayer;
	private      Rect      rect_btn_multiplayer;
	private      Rect      rect_btn_options;
	private      Rect      rect_btn_highscores;
	private      Rect      rect_btn_help;
	private      Rect      rect_btn_quit;
	
	//Game-Buttons
	public       Rect      rect_game_options;
	public       Rect      rect_game_tipp;
	public       Rect      rect_game_menu;
	public       Rect      rect_game_reset;
	public       Rect      rect_game_ok;
	
	//Highscore
	public       Rect      rect_hs_platz;
	public       Rect      rect_hs_name;
	public       Rect      rect_hs_punkte;
	public       Rect      rect_hs_ok;
	
	//Multiplayer
	private      Rect      rect_mp_name;
	private      Rect      rect_mp_spieler;
	private      Rect      rect_mp_computer;
	private      Rect      rect_mp_aus;
	private      Rect      rect_mp_back;
	private      Rect      rect_mp_start;
	
	//Fonts
	public       Font	   fnt_menu;
	private      Font      fnt_hs_info;
	
	
	/// <summary>
	/// Taken from the same GameObject in Awake; it holds the per-slot arrays (typ_spieler,
	/// name_spieler, wort, punkte, gesamt_punkte), which this class indexes from 1.
	/// </summary>
	private WordJiggleScript game_script;
	private hiscore hs_script;
	
	/// <summary>
	/// Runs before Start; mode 0 keeps OnGUI from drawing before the rects and fonts exist, and
	/// game_script must be cached before any handler touches it.
	/// </summary>
	public void Awake(){
		menu_modus = 0;
		game_script = GetComponent<WordJiggleScript>();
	}
	
	public void Start(){
		// initialiere das Rechteck für den Hintergrund
		rectHG = new Rect(0, 0, Screen.width, Screen.height);
		
		GUI.matrix = Matrix4x4.identity;
		
		// These calls come before the Resources.Load calls below, which read utils.fnt_dir and
		// utils.cur_lang to build their paths.
		utils.GetFontDir();
		utils.Set_Language();
		utils.Get_Sound();
		lang.Init_Language();
		
		utils.DebugLog(lang.lang_singleplayer);
		
		// Layout base is 1024x768; every rect below is written in those units and scaled, so x and
		// width use scx and y and height use scy.
		scx = Screen.width / 1024.0f;
		scy = Screen.height / 768.0f;
		
		// initialisiere Menu-Buttons
		rect_btn_singleplayer = new Rect(352 * scx, 172 * scy, 320 * scx, 64 * scy);
		rect_btn_multiplayer  = new Rect(352 * scx, 268 * scy, 320 * scx, 64 * scy);
		rect_btn_options	  = new Rect(352 * scx, 364 * scy, 320 * scx, 64 * scy);
		rect_btn_highscores   = new Rect(352 * scx, 460 * scy, 320 * scx, 64 * scy);
		// The help hit test in Update_Menu uses its own inline rect, so moving this label also
		// means changing that rect.
		rect_btn_help		  = new Rect( 51 * scx, 571 * scy, 128 * scx, 64 * scy);
		rect_btn_quit		  = new Rect(836 * scx, 567 * scy, 128 * scx, 64 * scy);
		
		//Button im Game
		rect_game_options	  = new Rect( 32 * scx,  12 * scy, 192 * scx, 64 * scy);
		rect_game_tipp		  = new Rect(704 * scx,  12 * scy, 128 * scx, 64 * scy);
		rect_game_menu		  = new Rect(864 * scx,  12 * scy, 128 * scx, 64 * scy);
		rect_game_reset		  = new Rect(704 * scx, 572 * scy, 128 * scx, 64 * scy);
		rect_game_ok		  = new Rect(864 * scx, 572 * scy, 128 * scx, 64 * scy);
		
		// initialisiere Highscore
		rect_hs_platz		  = new Rect( 64 * scx, 164 * scy,  96 * scx, 30 * scy);
		rect_hs_name		  = new Rect(192 * scx, 164 * scy, 480 * scx, 30 * scy);
		rect_hs_punkte		  = new Rect(704 * scx, 164 * scy, 256 * scx, 30 * scy);
		rect_hs_ok			  = new Rect(480 * scx, 582 * scy, 128 * scx, 64 * scy);
		
		// initialisiere Multiplayer-Setup
		rect_mp_name		  = new Rect(128 * scx, 150 * scy, 352 * scx, 30 * scy);
		rect_mp_spieler		  = new Rect(608 * scx, 150 * scy,  96 * scx, 30 * scy);
		rect_mp_computer	  = new Rect(704 * scx, 150 * scy,  96 * scx, 30 * scy);
		rect_mp_aus			  = new Rect(800 * scx, 150 * scy,  96 * scx, 30 * scy);
		rect_mp_back		  = new Rect( 52 * scx, 572 * scy, 128 * scx, 64 * scy);
		rect_mp_start		  = new Rect(844 * scx, 572 * scy, 128 * scx, 64 * scy);
		
		// Fonts come from a Resources subfolder chosen by utils.fnt_dir; Resources.Load returns
		// null for a missing path, and the cast passes the null through.
		fnt_menu 	  = (Font)Resources.Load("fonts/" + utils.fnt_dir + "/fnt_menu");	//Laden fuer alle Szenen
		fnt_hs_info	  = (Font)Resources.Load("fonts/" + utils.fnt_dir + "/fnt_hs_info");	//Laden fuer alle Szenen
		fntPunkte 	  = (Font)Resources.Load("fonts/" + utils.fnt_dir + "/fnt_punkte");	
		fntWort   	  = (Font)Resources.Load("fonts/" + utils.fnt_dir + "/fnt_wort");
		fntHiscore	  = (Font)Resources.Load("fonts/" + utils.fnt_dir + "/fnt_hiscore");
		fntLeiste	  = (Font)Resources.Load("fonts/" + utils.fnt_dir + "/fnt_leiste");
		
		bmpKnopf	  = (Texture2D)Resources.Load("gfx/knopf_wahl");
		
		bmpCPU		  = (Texture2D)Resources.Load("gfx/btn_cpu");
		
		// Both the final-round banner here and the help background in Init_Hilfe depend on
		// utils.cur_lang being set first.
		bmpFinale	  = (Texture2D)Resources.Load("gfx/finale_" + utils.cur_lang);
		
		bmpHaken	  = (Texture2D)Resources.Load("gfx/haken");
		
		// First real screen; until this point menu_modus is 0 from Awake.
		Init_Menu();
	}//end Start
	
	
	public void Update () {
		// GetKeyDown is true only in the frame the left button goes down, so each click reaches a
		// screen handler once, whatever the frame rate.
		if (Input.GetKeyDown("mouse 0")) {
			switch (menu_modus) {
				case 10:Update_Menu		();
						break;
				case 12:Update_Setup	();
						break;
				// Handlers that wait before switching screens are coroutines, so they are started
				// rather than called.
				case 14:StartCoroutine_Auto(Update_WortEintrag());
						break;
				case 15:StartCoroutine_Auto(Update_PunkteListe());
						break;
				case 20:StartCoroutine_Auto(Update_WortEditor());
						break;
				case 30:Update_HighscoreListe	();
						break;
				case 32:Update_HighscoreEintrag	();
						break;
				case 40:StartCoroutine_Auto(Update_Optionen	());
						break;
				case 50:Update_Hilfe	();
						break;
			}//end switch
		}
		
		// blink_timer starts at 0, so the first frame toggles; after that blinken flips every 0.3
		// s, a full on/off cycle of 0.6 s.
		if (Time.time > blink_timer) {
			if (blinken) blinken = false;
			else blinken = true;
			blink_timer = Time.time + 0.3f;
		}//end if
	}
	
	/// <summary>
	/// OnGUI may run several times per frame. The matrix is reset every pass, and modes not listed
	/// (including 0) draw nothing.
	/// </summary>
	public void OnGUI () {
		//Skalierung zuruecksetzen
		GUI.matrix = Matrix4x4.identity;
		switch (menu_modus) {
			case 10: Draw_Menu		();
					break;
			
			case 12: Draw_Setup		();
					break;
			
			case 14: Draw_WortEintrag();
					break;
			
			case 15: Draw_PunkteListe();
					break;
			
			case 20: Draw_WortEditor();
					break;
			
			case 30: Draw_HighscoreListe();
					break;
			case 32: Draw_HighscoreEintrag();
					break;
			case 40: Draw_Optionen();
					break;
			case 50: Draw_Hilfe();
					break;
		}	
	}//end OnGUI
	
	
	//Menu init & update & draw ***************************************************************/
	public virtual void Init_Menu(){
		utils.Klang("menu");
		bmpHG = (Texture2D)Resources.Load("gfx/menu");
		menu_modus = 10;
	}
	
	/// <summary>
	/// Each button is tested with utils.MausRect in turn, without else, and the matched action
	/// runs. Starting single player is delayed by a coroutine; the others switch screens at once.
	/// </summary>
	public virtual void Update_Menu(){
		if (utils.MausRect(rect_btn_singleplayer)) {
			utils.DebugLog("Einzelspieler");
			StartCoroutine_Auto(Start_Einzelspiel());
		}
		
		if (utils.MausRect(rect_btn_multiplayer)) {
			utils.DebugLog("Mehrspieler");
			Init_Setup();
		}//end if
		
		if (utils.MausRect(rect_btn_options)) {
			utils.DebugLog("Optionen");
			Init_Optionen(false);
		}//end if
		
		if (utils.MausRect(rect_btn_highscores)) {
			utils.DebugLog("Highscores");
			Init_HighscoreListe();
		}//end if
		
		if (utils.MausRect(new Rect(50 * scx, 572 * scy, 128 * scx, 64 * scy))) {
			utils.DebugLog("Hilfe");
			Init_Hilfe();
		}//end if
		
		if (utils.MausRect(rect_btn_quit)) {
			utils.DebugLog("Ende");
			// Application.Quit has no effect when run inside the editor.
			Application.Quit();
		}//end if
	}
	
	/// <summary>
	/// Button art is assumed to be part of the background; only the captions are drawn here. Skin
	/// font and alignment are global and persist, so each Draw_ method sets the ones it needs.
	/// </summary>
	public virtual void Draw_Menu () {
		
		//Hintergrund und Buttons
		GUI.DrawTexture(rectHG, bmpHG);
		GUI.skin.label.font = fnt_menu;
		GUI.contentColor = Color.black;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		
		GUI.Label(rect_btn_singleplayer, lang.lang_singleplayer	);
		GUI.Label(rect_btn_multiplayer,  lang.lang_multiplayer	);
		GUI.Label(rect_btn_options,    	 lang.lang_options		);
		GUI.Label(rect_btn_highscores,   lang.lang_highscores	);
		GUI.Label(rect_btn_help,   		 lang.lang_help			);
		GUI.Label(rect_btn_quit,   		 lang.lang_quit			);
	}//end Draw
	
	//Singleplayer
	public virtual IEnumerator Start_Einzelspiel () {
		game_script.anz_spieler = 1;
		game_script.typ_spieler[1] = 1;
		yield return new WaitForSeconds(0.4f);
		
		game_script.Init_Spiel();
		menu_modus = 0;
	}//end
	
	//Multiplayer init & update & draw *******************************************************/
	public virtual void Init_Setup(){
		utils.Klang("multiplayer");
		bmpHG = (Texture2D)Resources.Load("gfx/multi_setup");
		
		//Spielerdaten aus Playerprefs holen
		Load_Setup();
		menu_modus = 12;
	}//end 
	
	/// <summary>
	/// Row y's hit boxes begin at y1 = 175 + (y - 1) * 64, so row 3 starts at 303. The columns are
	/// Player at x 608, CPU at 704 and Off at 800, each 96 wide; they match where Draw_Setup places
	/// bmpKnopf.
	/// </summary>
	public virtual void Update_Setup(){
		int y1;
		
		if (utils.MausRect(rect_mp_back)) {
			utils.DebugLog("zurueck");
			Init_Menu();
		}//end if
		
		if (utils.MausRect(rect_mp_start)) {
			utils.DebugLog("Start");
			StartCoroutine_Auto(Spiel_Start());
		}//end if
		
		//Schalter fuer Spieler, CPU, aus
		for (int y=1; y <= 6; y++) {
			y1 = 175 + (y - 1) * 64;	//Zeilenabstand 64
			
			if (utils.MausRect(new Rect(800 * scx, y1 * scy, 96 * scx, 64 * scy))) 
				game_script.typ_spieler[y] = 0;
			
			if (utils.MausRect(new Rect(608 * scx, y1 * scy, 96 * scx, 64 * scy))) 
				game_script.typ_spieler[y] = 1;
			
			if (utils.MausRect(new Rect(704 * scx, y1 * scy, 96 * scx, 64 * scy))) 
				game_script.typ_spieler[y] = 2;
		}//end for		
	}//end 
	
	/// <summary>
	/// Draws the slot table. For each row, bmpKnopf marks the selected type column and a
	/// transparent text field edits the slot name.
	/// </summary>
	public virtual void Draw_Setup(){
		int x2 = 0;
		int y2;
		
		GUI.DrawTexture(rectHG, bmpHG);
		
		//Ueberschrift
		GUI.skin.label.font = fntLeiste;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.contentColor = Color.white;
		GUI.Label(new Rect(177 * scx, 45 * scy, 672 * scx, 94 * scy), lang.lang_multiplayer);
		
		//Tabellenhead
		GUI.skin.label.font = fnt_hs_info;
		GUI.contentColor = Color.white;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
		
		GUI.Label(rect_mp_name,	 lang.lang_hs_name);
		GUI.Label(rect_mp_spieler,	 lang.lang_player);
		GUI.Label(rect_mp_computer,	 lang.lang_computer);
		GUI.Label(rect_mp_aus,		 lang.lang_off);
		
		//TextField-Steuerung
		GUI.skin.horizontalScrollbar.normal.background = null;
		GUI.skin.horizontalScrollbarThumb.fixedWidth = 96 * scx;
		GUI.skin.horizontalScrollbarThumb.fixedHeight = 64 * scy;
		GUI.skin.textField.font = fntHiscore;
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		GUI.skin.textField.normal.background = null;
		GUI.skin.textField.hover.background = null;
		GUI.skin.textField.focused.background = null;
		GUI.contentColor = Color.black;
		
		//Zeilenabstand 64
		for (int y=1; y <= 6; y++) {
			int typ = game_script.typ_spieler[y];
			
			//Auswahlknopf berechnen abhängig vom ausgewählten Spielertyp
			if (typ == 0) x2 = 800;		//Off
			else if (typ == 1) x2 = 608;	//Spieler
			else if (typ == 2) x2 = 704;	//CPU
			
			y2 = 175 + (y - 1) * 64;	//Zeilenabstand 64
			
			//draw Button
			GUI.DrawTexture(new Rect(x2 * scx, y2 * scy, 96 * scx, 64 * scy), bmpKnopf);
			
			//draw Leiste
			game_script.name_spieler[y] = GUI.TextField(new Rect(128 * scx, y2 * scy, 352 * scx, 64 * scy), 
								game_script.name_spieler[y], 15);
		}//end for
		
		GUI.skin.label.font = fnt_menu;
		GUI.contentColor = Color.black;    
		GUI.Label(rect_mp_back, lang.lang_back);
		GUI.Label(rect_mp_start, lang.lang_start);
		
	}//end 
	
	/// <summary>
	/// Keys are "setup_&lt;slot&gt;" for the type and "setup_name_&lt;slot&gt;" for the name; a
	/// missing key gives type 0 (off) and the name "Player &lt;slot&gt;".
	/// </summary>
	public virtual void Load_Setup(){
		//Spielerdaten aus Playerprefs holen
		for (int y = 1; y <= 6; y++){
			//typ initialisieren 0=aus
			game_script.typ_spieler[y] =  PlayerPrefs.GetInt("setup_" + y, 0);
			game_script.name_spieler[y] = PlayerPrefs.GetString("setup_name_" + y, "Player " + y);
		}//end for
	}//end 
	
	/// <summary>
	/// Uses the same keys as Load_Setup. Spiel_Start calls it before the game starts, so edits made
	/// on the setup screen persist.
	/// </summary>
	public virtual void Save_Setup(){
		for (int y = 1; y <= 6; y++){
			PlayerPrefs.SetInt("setup_" + y, game_script.typ_spieler[y]);
			PlayerPrefs.SetString("setup_name_" + y, game_script.name_spieler[y]);
		}//end for
	}//end 
	
	/// <summary>
	/// Sets anz_spieler to 6 whatever the slot types are; off slots stay 0 in typ_spieler for
	/// game_script to read. The 0.4 s wait comes before the game starts and the mode is cleared.
	/// </summary>
	public virtual IEnumerator Spiel_Start () {
		Save_Setup();
		
		game_script.anz_spieler = 6;
		yield return new WaitForSeconds(0.4f);
		
		game_script.Init_Spiel();
		menu_modus = 0;
	}//end 
	
	//WortEditor init & update & draw ***********************************************************/
	public virtual void Init_WortEditor(){
		//Statusvariable merken, damit wieder zurueck gesprungen werden kann ins Menu
		alt_menu_modus = menu_modus;
		bmpHG = (Texture2D)Resources.Load("gfx/wort_editor");
		
		//User-Book laden
		wortbuch.Read_UserBook();
		
		//Hilfsvariablen fuer Buchdaten initialisieren
		stringWort = new string[11];
		rectWort	= new Rect[11];
		
		for (int x = 0; x < 11; x++){
			int xx  = 32;
			int yy  = 32 + x * 64;
			
			rectWort[x] = new Rect(xx * scx, yy * scy, 512 * scx, 64 * scy);
			stringWort[x]  = "";
		}//end for
		
		editor_zeiger = 0;
		Hole_UserWorte();
		menu_modus = 20;
	}//end 
	
	/// <summary>
	/// Save (674,322) writes the visible rows into user_book and then the book to storage. Reload
	/// (674,418) rereads the book and refreshes the rows, dropping unsaved edits. Back (864,672)
	/// goes to the game after 0.3 s if the editor was opened from mode 0, and to the menu
	/// otherwise.
	/// </summary>
	public virtual IEnumerator Update_WortEditor(){
		if (utils.MausRect(new Rect(674 * scx, 322 * scy, 320 * scx, 64 * scy))) {
			Setze_UserWorte();
			wortbuch.Write_UserBook();
		}//end if
		
		if (utils.MausRect(new Rect(674 * scx, 418 * scy, 320 * scx, 64 * scy))) {
			wortbuch.Read_UserBook();
			Hole_UserWorte();
		}//end if back
		
		if (utils.MausRect(new Rect(864 * scx, 672 * scy, 128 * scx, 64 * scy))) {
			if (alt_menu_modus == 0){
				yield return new WaitForSeconds(0.3f);
				menu_modus = 0;
			}else{
				utils.DebugLog("zurueck zu Menue "+ alt_menu_modus);
				Init_Menu();
			}//end if
		}//end if back
		
	}//end Update_WortEditor

	/// <summary>
	/// Each field is named "user_&lt;row&gt;" so a focus change can be detected, and rows are
	/// written into user_book whenever focus leaves one. Scrolling also writes the rows back before
	/// the window moves.
	/// </summary>
	public virtual void Draw_WortEditor(){
			int x;
			GUI.DrawTexture(rectHG, bmpHG);
			
			GUI.contentColor = Color.black;
			GUI.skin.textField.normal.background = null;
			GUI.skin.textField.hover.background = null;
			GUI.skin.textField.font = fntWort;
			GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
			
			for (x = 0; x < 11; x++) {
				GUI.SetNextControlName("user_" + x);
				stringWort[x] = GUI.TextField(rectWort[x], stringWort[x], 14);
			}
			
			//laesst WortEingabe automatisch im Hintergrund verschwinden
			if (GUI.GetNameOfFocusedControl() != alt_user_focus) {
				utils.DebugLog("ChangeFocus: " + GUI.GetNameOfFocusedControl());
				
				if (alt_user_focus.IndexOf("user") >= 0) {
					Setze_UserWorte();
				}

				alt_user_focus = GUI.GetNameOfFocusedControl();	
			}

			GUI.skin.verticalScrollbar.fixedWidth = 64 * scx;
			GUI.skin.verticalScrollbar.stretchWidth = true;
			GUI.skin.verticalScrollbar.stretchHeight = true;
			GUI.skin.verticalScrollbar.normal.background = null;
			GUI.skin.verticalScrollbarThumb.fixedWidth = 64 * scx;

			// The scrollbar spans 0 to 100 with a visible size of 11 and is truncated to int. On
			// change, the current rows are written at the old editor_zeiger before it moves; the
			// reverse order would put edits at the wrong indices. Example: value 40 shows
			// user_book[40] to [50].
			editor_scroll = (int)GUI.VerticalScrollbar (new Rect (576 * scx, 32 * scy, 64 * scx, 704 * scy), editor_scroll, 11.0f, 0, 100);
			if (alt_editor_scroll != editor_scroll) {
				Setze_UserWorte();
				editor_zeiger = editor_scroll;
				alt_editor_scroll = editor_scroll;

				Hole_UserWorte ();
			}
	}//end function
	
	/// <summary>
	/// Copies user_book[editor_zeiger] to [editor_zeiger + 10] into the rows in upper case; a null
	/// entry throws on ToUpper.
	/// </summary>
	public virtual void Hole_UserWorte(){
		for (int x = 0; x < 11; x++) {
			int y = editor_zeiger + x;
			
			//Name setzen auf String
			stringWort[x] = wortbuch.user_book[y].ToUpper();
		}//end for
	}//end function
	
	/// <summary>
	/// Writes the rows back at the same indices, upper-casing the visible text too so the fields
	/// show what was stored.
	/// </summary>
	public virtual void Setze_UserWorte(){
		for (int x = 0; x < 11; x++) {
			int y = editor_zeiger + x;
			
			stringWort[x] = stringWort[x].ToUpper();
			wortbuch.user_book[y] = stringWort[x].ToUpper();
			utils.DebugLog("Setze UserWort "+x+" "+stringWort[x]);
		}//end for
	}//end function
	
	
	//Wortuebersicht init & update & draw *******************************************************/
	public virtual void Init_WortEintrag () {
		bmpHG = (Texture2D)Resources.Load("gfx/punkte_block");
		menu_modus = 14;
		letzter_spieler = true;
		for (int y = (game_script.akt_spieler + 1); y <= 6; y++){
			if (game_script.typ_spieler[y] != 0) letzter_spieler = false;
		}//end for
		
		utils.DebugLog("letzter_spieler: "+letzter_spieler);
		
		//im Einzelspielermodus nach letzter Runde sofort ins Menü
		if (game_script.akt_runde == game_script.max_runden && game_script.anz_spieler == 1) {
			letzter_spieler = true;
			utils.DebugLog("Einzelspieler - letzte Runde");
		}
		
		//bei Computerspieler etwas warten
		if (game_script.typ_spieler[game_script.akt_spieler] == 2){
			if (!game_script.spiel_laeuft) game_script.KI_Wait(2, "menu");
			else if (letzter_spieler) game_script.KI_Wait(2, "punkte_liste");
			else game_script.KI_Wait(2, "neue_runde");
		}//end if
	}//end function
	
	/// <summary>
	/// The Next hit area at (864,562) works for humans, and for a CPU turn only when it is the last
	/// player. In multiplayer the last player goes to the score table. Otherwise a new round starts
	/// while rounds remain or players follow; a finished single-player game opens the highscore
	/// entry with gesamt_punkte[1] and an empty name; anything else returns to the menu.
	/// </summary>
	public virtual IEnumerator Update_WortEintrag () {
		if (utils.MausRect(new Rect(864 * scx, 562 * scy, 128 * scx, 64 * scy))
		&& (game_script.typ_spieler[game_script.akt_spieler] != 2
		|| letzter_spieler)) {
			yield return new WaitForSeconds(0.3f);
			if (letzter_spieler && game_script.anz_spieler > 1) Init_PunkteListe();
			
			//nur ein Spieler - nach Runde sofort ins Menü
			else { 
				// Cleared first so that only the game draws if Neue_Runde runs; the Init_ branches
				// set their own mode over it.
				menu_modus = 0;
				if (game_script.akt_runde < game_script.max_runden || !letzter_spieler) {
					game_script.Neue_Runde();
				}
				else if (game_script.anz_spieler == 1) {
					Init_HighscoreEintrag("", game_script.gesamt_punkte[1]);
				}
				else  Init_Menu();
			}//end if
		}//end if
	}//end function
	
	/// <summary>
	/// Lays the words out on a 32-unit grid, one label per letter, with round x as the row and
	/// letter index y as the column. For example, round 2, letter index 2 lands at (129,97). Rounds
	/// whose word is null are skipped.
	/// </summary>
	public virtual void Draw_WortEintrag () {
		GUI.DrawTexture(rectHG, bmpHG);
			
		int x; // erste Angabe - Gruppe der Worte
		int y; // zweite Angabe Worte der Gruppe
		int xx; // Dim-Wert x des rectWort
		int yy; // Dim-Wert y der Rechteck rectWort
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntPunkte;
		
		GUI.contentColor = Color.blue;
		
		int zz = 32;
		//das Buchstaben-Array wird auf einzelne Buchstaben aufgeteilt und als Label ausgegeben
		//id_wort -> Wortauswahl, Anzahl_buchstaben 
		for (x = 1; x <= game_script.max_runden; x++){
			if (game_script.wort[x, game_script.akt_spieler] != null){
				for (y = 0; y < game_script.wort[x, game_script.akt_spieler].Length; y++){
					xx = 65 + y * zz;
					yy = 65 + (x - 1) * zz;
					
					GUI.Label(new Rect(xx * scx, yy * scy, zz * scx, zz * scy),game_script.wort[x, game_script.akt_spieler].Substring(y,1));	
				}//end for -> Anzahl buchstaben
			}//end if
		}//end for id_wort -> Wortauswahl		
		
		//Punkteliste
		GUI.skin.label.alignment = TextAnchor.MiddleRight;
		
		// Scores are right-aligned in a 200-wide column at x 350, and rounds with 0 points are
		// left blank.
		for (x = 1; x <= game_script.max_runden; x++){
			if (game_script.punkte[x, game_script.akt_spieler] > 0){
				xx = 350;
				yy = 65 + (x - 1) * zz;
				GUI.Label(new Rect(xx * scx, yy * scy, 200 * scx, zz * scy),game_script.punkte[x, game_script.akt_spieler].ToString());	
			}
		}//end for x
		
		xx = 350; 
		// The total goes on the row below the last round: with max_runden 5 that is 65 + 5 * 32 =
		// 225.
		yy = 65 + (game_script.max_runden * zz);
		
		GUI.Label(new Rect(xx * scx, yy * scy, 200 * scx, zz * scy), 
					game_script.gesamt_punkte[game_script.akt_spieler].ToString());	

		
		//next-button
		if (game_script.typ_spieler[game_script.akt_spieler] == 2 && blinken)
		GUI.DrawTexture(new Rect(864 * scx, 562 * scy, 128 * scx, 64 * scy), bmpCPU);	
		
		if (game_script.akt_runde == game_script.max_runden && game_script.anz_spieler == 1) {
			GUI.DrawTexture(new Rect(607 * scx, 21 * scy, 393 * scx, 55 * scy),bmpFinale);
		}//end if
	}//end function

	//Punkteliste init & update & draw ***********************************************************/
	public virtual void Init_PunkteListe () {
		utils.DebugLog("Init_PunkteListe() " );
		bmpHG = (Texture2D)Resources.Load("gfx/punkte_alle");
		menu_modus = 15;
		
		if (game_script.typ_spieler[game_script.akt_spieler] == 2 && game_script.akt_runde < game_script.max_runden) {
			game_script.KI_Wait(2, "neue_runde");
		}//end if
	}//end function
	
	/// <summary>
	/// Next is clickable unless a CPU is playing a non-final round. After a 0.3 s wait it starts
	/// the next round, or returns to the menu after the final round.
	/// </summary>
	public virtual IEnumerator Update_PunkteListe () {
		if (utils.MausRect(new Rect(864 * scx, 562 * scy, 128 * scx, 64 * scy))
		&& (game_script.typ_spieler[game_script.akt_spieler] != 2 
		|| game_script.akt_runde == game_script.max_runden)) {
			yield return new WaitForSeconds(0.3f);
			if (game_script.akt_runde < game_script.max_runden) {
				menu_modus = 0;
				game_script.Neue_Runde();
			}
			else Init_Menu();
		}//end if
	}//end function
	
	/// <summary>
	/// Each player is a 64-wide column from x 192 and each round a 32-high row from y 64; player 3,
	/// round 2 lands at (320,96). Zero scores and zero totals stay blank, and totals go on the row
	/// after max_runden.
	/// </summary>
	public virtual void Draw_PunkteListe () {
		int x, y;
		int xx = 64;	//Breite der Box
		int yy = 32;	//Hoehe der Box
		
		GUI.DrawTexture(rectHG, bmpHG);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntPunkte;
		
		GUI.contentColor = Color.blue;	
		
		for (int i = 1; i <= game_script.anz_spieler; i++) {
			for (int j = 1; j <= game_script.max_runden; j++) {
				if (game_script.punkte[j, i] > 0) {
					x = 192 + (i - 1) * xx;
					y = 64 + (j - 1) * yy;
					GUI.Label(new Rect(x * scx, y * scy, xx * scx, yy * scy),game_script.punkte[j, i].ToString());	
				}//end if
			}//end for j
			
			if (game_script.gesamt_punkte[i] > 0) {
				x = 192 + (i - 1) * xx;
				y = 64 + game_script.max_runden * yy;
				GUI.Label(new Rect(x * scx, y * scy, xx * scx, yy * scy),game_script.gesamt_punkte[i].ToString());	
			}//end if
		}//end for i
		
		//next-button
		if (game_script.typ_spieler[game_script.akt_spieler] == 2 && blinken
		&& game_script.akt_runde < game_script.max_runden)
			GUI.DrawTexture(new Rect(864 * scx, 562 * scy, 128 * scx, 64 * scy), bmpCPU);
		
		//Finale
		if (game_script.akt_runde == game_script.max_runden) {
			GUI.DrawTexture(new Rect(607 * scx, 21 * scy, 393 * scx, 55 * scy),bmpFinale);
		}//end if
	}//end function
	
	//Highscore init & update & draw ************************************************************/
	public virtual void Init_HighscoreListe () {
		utils.Klang("highscores");
		bmpHG = (Texture2D)Resources.Load("gfx/highscores");
		
		//Highscoresystem initialisieren 
		hiscore.hs_pro_seite = 6;
		hiscore.HS_Read();
		
		menu_modus = 30;
	}//end 
	
	public virtual void Update_HighscoreListe () {
		
		//prev-button
		if (utils.MausRect(new Rect(70 * scx, 582 * scy, 128 * scx, 64 * scy))) {
			// Paging wraps: Prev on page 1 jumps to hs_max_seiten, and Next on the last page jumps
			// to page 1.
			if (hiscore.hs_seite > 1) hiscore.hs_seite--;
			else hiscore.hs_seite = hiscore.hs_max_seiten;
		}//end if
		
		//next-button
		if (utils.MausRect(new Rect(833 * scx, 582 * scy, 128 * scx, 64 * scy))) {
			if (hiscore.hs_seite < hiscore.hs_max_seiten) hiscore.hs_seite++;
			else hiscore.hs_seite = 1;
		}//end if	
		
		//Bestenlisten-Button
		if (utils.MausRect(new Rect(872 * scx, 36 * scy, 86 * scx, 86 * scy))) {
			utils.DebugLog("GameCenter");
			hiscore.Show_GC("board_word_jiggle");
		}//end if	
		
		//ok-button
		if (utils.MausRect(rect_hs_ok)) 
			Init_Menu();
	}//end 
	
	public virtual void Draw_HighscoreListe () {
		
		GUI.DrawTexture(rectHG, bmpHG);
		
		//Ueberschrift
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntLeiste;
		GUI.contentColor = Color.white;
		GUI.Label(new Rect(177 * scx, 45 * scy, 672 * scx, 94 * scy), lang.lang_highscores);
		
		//Tabellenhead
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fnt_hs_info;
		GUI.contentColor = Color.white;
		GUI.Label(rect_hs_platz,  lang.lang_hs_pos);
		GUI.Label(rect_hs_name, lang.lang_hs_name);
		GUI.Label(rect_hs_punkte,  lang.lang_hs_score);
		
		//Tabelle
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntHiscore;
		GUI.contentColor = Color.black;
		
		for (int i = 1; i <= hiscore.hs_pro_seite; i++) {
			// Rank = (page - 1) * entries per page + row, so page 3, row 2 gives rank 14. Ranks
			// above hs_max_plaetze are not drawn, and hs_name and hs_punkte are indexed by rank.
			int platz = ((hiscore.hs_seite - 1) * hiscore.hs_pro_seite) + i;
			if (platz <= hiscore.hs_max_plaetze) {
				GUI.Label(new Rect(64 * scx, (192 + (i - 1) * 64) * scy, 96 * scx, 64 * scy), platz.ToString());
				GUI.Label(new Rect(192 * scx, (192 + (i - 1) * 64) * scy, 480 * scx, 64 * scy), hiscore.hs_name[platz]);
				GUI.Label(new Rect(704 * scx, (192 + (i - 1) * 64) * scy, 256 * scx, 64 * scy), hiscore.hs_punkte[platz].ToString());
			}//end if
		}//end for
		
		GUI.Label(rect_hs_ok, lang.lang_ok);
	}//end 
	
	//Highscore-Eintrag init & update & draw ****************************************************/
	public virtual void Init_HighscoreEintrag(string name, int punkte){
		utils.Klang("eintrag");
		bmpHG = (Texture2D)Resources.Load("gfx/eintrag");
		
		eintrag_name 	=  name;
		eintrag_punkte 	=  punkte;
		eintrag_platz	=  hiscore.Get_HSPlatz(punkte);
		
		//Prefs
		//0 gamecenter aus
		//1 gamecenter an
		gamecenter_eintrag = PlayerPrefs.GetInt("gamecenter_eintrag", 1);
		
		menu_modus = 32;
	}
	
	/// <summary>
	/// The large hit area toggles the stored gamecenter_eintrag flag. OK passes the name typed in
	/// Draw_HighscoreEintrag and the score to hiscore.Make_Eintrag, then returns to the menu.
	/// </summary>
	public virtual void Update_HighscoreEintrag () {
		
		//gamecenter
		if (utils.MausRect(new Rect(325 * scx, 498 * scy, 228 * scx, 124 * scy))) {
			if (gamecenter_eintrag == 1) gamecenter_eintrag = 0;
			else gamecenter_eintrag = 1;
			
			PlayerPrefs.SetInt("gamecenter_eintrag", gamecenter_eintrag);
		} // gamecenter button
		
		//ok-button
		if (utils.MausRect(new Rect(837 * scx, 565 * scy, 128 * scx, 64 * scy))) {
			hiscore.Make_Eintrag(eintrag_name, eintrag_punkte);
			Init_Menu();
		}//end if
	}//end 
	
	public virtual void Draw_HighscoreEintrag () {
		
		GUI.DrawTexture(rectHG, bmpHG);
		
		//Ueberschrift
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntLeiste;
		GUI.contentColor = Color.white;
		GUI.Label(new Rect(177 * scx, 45 * scy, 672 * scx, 94 * scy), lang.lang_hs_entry);
		
		//Info
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fnt_hs_info;
		GUI.contentColor = Color.white;
		// Overrides the MiddleCenter set just above, so the column headings sit at the top of
		// their boxes.
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		GUI.Label(new Rect(64 * scx, 350 * scy, 96 * scx, 64 * scy), lang.lang_hs_pos);
		GUI.Label(new Rect(192 * scx, 350 * scy, 480 * scx, 64 * scy), lang.lang_hs_name);
		GUI.Label(new Rect(704 * scx, 350 * scy, 256 * scx, 64 * scy), lang.lang_hs_score);
		
		//Name, Platz, Punkte
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntHiscore;
		GUI.contentColor = Color.black;
		GUI.skin.textField.normal.background = null;
		GUI.skin.textField.hover.background = null;
		GUI.skin.textField.focused.background = null;
		GUI.skin.textField.font = fntHiscore;
		GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(64 * scx, 384 * scy, 96 * scx, 64 * scy), eintrag_platz.ToString());
		// The player types their name here, capped at 15 characters; the value is held until OK
		// commits it.
		eintrag_name = GUI.TextField(new Rect(192 * scx, 384 * scy, 480 * scx, 64 * scy), eintrag_name, 15);
		GUI.Label(new Rect(704 * scx, 384 * scy, 256 * scx, 64 * scy), eintrag_punkte.ToString());
	}//end 
	
	//Optionen init & update & draw ************************************************************/
	public virtual void Init_Optionen(bool ingame){
		//option_game == true Aufruf aus Spiel
		option_ingame = ingame;
		
		bmpHG = (Texture2D)Resources.Load("gfx/optionen");
		menu_modus = 40;
	}
	
	/// <summary>
	/// The sound box flips utils.sound_an and applies it through utils.Set_Sound. Reset clears the
	/// highscores right away, with no confirmation step. OK returns as described for option_ingame,
	/// waiting 0.4 s when going back to the game.
	/// </summary>
	public virtual IEnumerator Update_Optionen () {
		//Sound
		if (utils.MausRect(new Rect(580 * scx, 209 * scy, 89 * scx, 89 * scy))) {
			if (utils.sound_an) utils.sound_an = false;
			else utils.sound_an = true;	
			utils.Set_Sound();
		}
		
		//Reset Hiscores
		if (utils.MausRect(new Rect(59 * scx, 563 * scy, 320 * scx, 64 * scy))) {
			utils.DebugLog("Reset Highscores");
			hiscore.HS_Reset();
		}//end if
		
		//ok-button
		if (utils.MausRect(new Rect(833 * scx, 561 * scy, 128 * scx, 64 * scy))) {
			if (option_ingame){
				yield return new WaitForSeconds(0.4f);
				menu_modus = 0;
			}//end if
			else Init_Menu();
		}//end if	
	}//end 
	
	public virtual void Draw_Optionen () {
		
		GUI.DrawTexture(rectHG, bmpHG);
		
		//Ueberschrift
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntLeiste;
		GUI.contentColor = Color.white;
		GUI.Label(new Rect(177 * scx, 45 * scy, 672 * scx, 94 * scy), lang.lang_options);
		
		// The check mark uses the same rect as the sound toggle's hit area, so it marks the box
		// that was clicked.
		if (utils.sound_an) GUI.DrawTexture(new Rect(580 * scx, 209 * scy, 89 * scx, 89 * scy), bmpHaken);
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntHiscore;
		GUI.contentColor = Color.black;
		
		GUI.skin.label.font = fnt_menu;
		GUI.Label(new Rect(59 * scx, 563 * scy, 320 * scx, 64 * scy), lang.lang_reset_hs);
		
		GUI.skin.label.font = fntHiscore;
		GUI.Label(new Rect(833 * scx, 561 * scy, 128 * scx, 64 * scy), lang.lang_ok);
	}//end 
	
	//Hilfe init & update & draw *****************************************************/
	public virtual void Init_Hilfe () {
		utils.Klang("hilfe");
		bmpHG = (Texture2D)Resources.Load("gfx/hilfe_" + utils.cur_lang);
		menu_modus = 50;
	}
	
	/// <summary>
	/// The only button on this screen, labelled OK in Draw_Hilfe, returns to the main menu.
	/// </summary>
	public virtual void Update_Hilfe () {
		//prev-button
		if (utils.MausRect(new Rect(448 * scx, 567 * scy, 128 * scx, 64 * scy))) 
			Init_Menu();
	}//end 
	
	public virtual void Draw_Hilfe () {
		
		GUI.DrawTexture(rectHG, bmpHG);
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.font = fntHiscore;
		GUI.contentColor = Color.black;
		
		GUI.Label(new Rect(448 * scx, 567 * scy, 128 * scx, 64 * scy), lang.lang_ok);
	}//end 
}//end class
