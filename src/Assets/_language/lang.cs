/*
 * Loads the interface texts from a semicolon-separated CSV resource and picks the column for the
 * current language. Init_Language maps utils.cur_lang to a column name and finds that name's index
 * akt_id in id_language. It then calls Set_Language, which fills each lang_ field through
 * Get_Lang. utils.Set_Language must run before Init_Language, because otherwise cur_lang is unset
 * and English is chosen. akt_id must be set before any call to Get_Lang.
 */
using UnityEngine;

public class lang : MonoBehaviour {

	[System.NonSerialized]//<== LANGUAGE
	public static string lang_file ="_lang/lang_csv"; 

	[System.NonSerialized]//<== LANGUAGE
	public static string[] id_language = new string[]{"variable","deutsch","englisch"}; 
	[System.NonSerialized]//<== LANGUAGE
	public static int akt_id;
	[System.NonSerialized]//<== LANGUAGE
	public static string sel_language ="deutsch"; //<== LANGUAGE



	[System.NonSerialized]//<== LANGUAGE
	public static string lang_pfad;


	[System.NonSerialized]//<== LANGUAGE
	public static bool multi_language =false; //<== LANGUAGE auf true, wenn außer deutsch und englisch noch andere Sprachen angeboten werden sollen

	// vorhandene Variablen 

	[System.NonSerialized]
	public static string lang_ok;
	[System.NonSerialized]
	public static string lang_singleplayer;
	[System.NonSerialized]
	public static string lang_multiplayer;
	[System.NonSerialized]
	public static string lang_options;
	[System.NonSerialized]
	public static string lang_highscores;
	[System.NonSerialized]
	public static string lang_help;
	[System.NonSerialized]
	public static string lang_quit;
	[System.NonSerialized]
	public static string lang_hint;
	[System.NonSerialized]
	public static string lang_menu;
	[System.NonSerialized]
	public static string lang_reset;
	[System.NonSerialized]
	public static string lang_clicktodice;
	[System.NonSerialized]
	public static string lang_hs_pos;
	[System.NonSerialized]
	public static string lang_hs_name;
	[System.NonSerialized]
	public static string lang_hs_score;
	[System.NonSerialized]
	public static string lang_player;
	[System.NonSerialized]
	public static string lang_computer;
	[System.NonSerialized]
	public static string lang_off;
	[System.NonSerialized]
	public static string lang_back;
	[System.NonSerialized]
	public static string lang_start;
	[System.NonSerialized]
	public static string lang_itunes;
	[System.NonSerialized]
	public static string lang_reset_hs;
	[System.NonSerialized]
	public static string lang_hs_entry;
	[System.NonSerialized]
	public static string lang_gamecenter;
	[System.NonSerialized]
	public static string lang_free_games;
	
	
	/// <summary>
	/// Each Get_Lang call loads and splits the whole resource again, so this method parses the file
	/// once for every string.
	/// </summary>
	public static void Set_Language() {
	
		lang_ok=Get_Lang("lang_ok");
		lang_singleplayer=Get_Lang("lang_singleplayer");
		lang_multiplayer=Get_Lang("lang_multiplayer");
		lang_options=Get_Lang("lang_options");
		lang_highscores=Get_Lang("lang_highscores");
		lang_help=Get_Lang("lang_help");
		lang_quit=Get_Lang("lang_quit");
		lang_hint=Get_Lang("lang_hint");
		lang_menu=Get_Lang("lang_menu");
		lang_reset=Get_Lang("lang_reset");
		lang_clicktodice=Get_Lang("lang_clicktodice");
		lang_hs_pos=Get_Lang("lang_hs_pos");
		lang_hs_name=Get_Lang("lang_hs_name");
		lang_hs_score=Get_Lang("lang_hs_score");
		lang_hs_entry=Get_Lang("lang_hs_entry");
		lang_player=Get_Lang("lang_player");
		lang_computer=Get_Lang("lang_computer");
		lang_off=Get_Lang("lang_off");
		lang_back=Get_Lang("lang_back");
		lang_start=Get_Lang("lang_start");
		lang_itunes=Get_Lang("lang_itunes");
		lang_reset_hs=Get_Lang("lang_reset_hs");
		lang_gamecenter=Get_Lang("lang_gamecenter");
		lang_free_games=Get_Lang("lang_free_games");
	}
	
	public static void Awake() {
		utils.DebugLog("Awake: lang.js");
	}
	
	public static void Init_Language() {
		//***Einstellung Sprachbereich (id_language[x]) im Array --> language: sel_language=value
		if (utils.cur_lang=="de") sel_language="deutsch"; else sel_language="englisch";
		
		utils.DebugLog("*** Init_Language() ...");	
	
		// This gives "_deutsch" or "_englisch".
		lang_pfad=	"_"+sel_language;
		akt_id=-1;
		// When no column name matches, akt_id stays -1 and only a log line follows.
		for (int j=0;j<id_language.Length;j++) if (id_language[j]==sel_language) akt_id=j;
		if (akt_id==-1) utils.DebugLog("ERROR: no Language avialiable!");
	
		Set_Language();
	}
	
	public static string Get_Lang(string was) {
		string ret ="";
		TextAsset txt = Resources.Load(lang_file) as TextAsset;
		// Every double quote is removed, including any inside a text. Rows are split on '\n' only,
		// so a '\r' from CRLF line endings stays on a row's last field.
		string res = txt.text.Replace("\"","");
		string[] ztext = res.Split("\n"[0]);
	
		for (int q=0;q<ztext.Length;q++) {
			string[] z=ztext[q].Split(";"[0]);
			// The first row whose key matches wins. For example, a row "lang_ok;OK;OK" with akt_id
			// 2 returns "OK".
			if (z[0]==was) { 
				return z[akt_id];
			}
		}
		// An unknown key gives an empty string, not null.
		return ret; //Nix gefunden
    }
}
