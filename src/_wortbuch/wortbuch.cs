/*
 * Loads a word list and a letter-value table from '#'-separated resources, then works with them.
 * Finde_Wort returns the longest listed word whose letters can all be taken from the available
 * letters. Get_WortWert adds up letter values, and Check_Buch tests whether a word is in the list,
 * ignoring case. Init_Buch must run before any of these. A separate book of 100 user strings is
 * read from and written to PlayerPrefs.
 */
using UnityEngine;

public class wortbuch : MonoBehaviour {

	[System.NonSerializedAttribute]
	public static int max_user_book =100;

	[System.NonSerializedAttribute]
	public static c_bs_info[] bs_info;
	[System.NonSerializedAttribute]
	public static string[] g_wort; // this is the array we hold all our strings in
	[System.NonSerializedAttribute]
	public static string[] user_book;
	
	public static void Read_UserBook() {
		user_book = new string[max_user_book];
		
		for (int i = 0; i < max_user_book; i++)  user_book[i]  = PlayerPrefs.GetString("ubook_"+i,"");
	}
	
	public static void Sort_UserBook() { //Sortieren Userliste
		
		UnityScript.Lang.Array array = new UnityScript.Lang.Array(user_book);
		array.Sort();
		print (array);
		user_book=(string[])array.ToBuiltin(typeof(string));
	}
	
	public static void Write_UserBook() {
		for (int i = 0; i < max_user_book; i++) PlayerPrefs.SetString("ubook_"+i,user_book[i]);
	}
	
	public static void Init_Buch(string datei, string bs_datei) {
		//Lade Buch
		TextAsset txt = (TextAsset)Resources.Load("data/"+datei);
		// Line breaks are dropped entirely, so only '#' separates entries.
		string res = txt.text.Replace("\n","");
		res=res.Replace("\r",""); //Apple fix
		g_wort=res.Split( new char[]{"#"[0]} );
		utils.DebugLog("Buch Anzahl Woerter: "+g_wort.Length);
		
		//Lade BS-Infos
		txt = (TextAsset)Resources.Load("data/"+bs_datei);
		res = txt.text.Replace("\n","");
		res=res.Replace("\r",""); //Apple fix
		string[] ztext = res.Split(new char[]{"#"[0]});
		
		// A trailing '#' leaves an empty last element, which is not counted. For example,
		// "A,x,1#B,x,3#" splits into three parts and gives two slots.
		bs_info=new c_bs_info[res.EndsWith("#") ? ztext.Length-1 : ztext.Length];
		
		for (int j=0;j<ztext.Length;j++) {
			 if (ztext[j].Length>3) {
				string[] z=ztext[j].Split(new char[]{","[0]});
				bs_info[j]= new c_bs_info();
				bs_info[j].bs=z[0].ToUpper();
				// The value is the third comma field, and the second field is not read.
				bs_info[j].wert=int.Parse(z[2]);
			}
		}
	}

	public static string Finde_Wort(string verf_bs) {
		
		// Empty input gives null, but when no word matches the result is "".
		if (verf_bs=="") return null;
		
		int lang=0;
		int anz = 0;
		string best_wort="";
		
		for (int j=0;j<g_wort.Length;j++) {
			bool vorhanden =false;
			if (kommen_alle_bs_vor(g_wort[j],verf_bs)) vorhanden=true; //finde Anagramme !
			if (vorhanden) {
				// The comparison is strict, so among words of equal length the first in the list
				// wins.
				if (g_wort[j].Length>lang) {
					best_wort=g_wort[j];
					lang=g_wort[j].Length;
				}
				anz++;
			}
		}
		return best_wort;
		
	}
	
	
	
	/// <summary>
	/// Each character of wo must use a different, unused character of suche, and the comparison is
	/// case-sensitive. For example, "TOR" within "ROTE" counts 3 of 3 and returns true. "TOOR"
	/// finds no second O, counts 3 of 4 and returns false.
	/// </summary>
	public static bool kommen_alle_bs_vor(string wo, string suche) {
		int anz=0;
		bool[] gef = new bool[suche.Length];
		
		for (int j=0;j<suche.Length;j++) gef[j]=false;
		
		for (int z=0;z<wo.Length;z++) {
			for (int j=0;j<suche.Length;j++) {
				if (wo[z]==suche[j] && gef[j]==false) {
					anz++;
					gef[j]=true;
					break;
				}
			}
		}
		return (anz==wo.Length);
	}
	
	/// <summary>
	/// Letters are not used up here. Every character of suche found anywhere in wo counts, so wo
	/// "AB" with suche "AAC" gives 2.
	/// </summary>
	public static int kommt_bs_vor(string wo, string suche) {
		int bs_anzahl =0;
		for (int z=0;z<suche.Length;z++) {
		
			for (int j = 0;j<wo.Length;j++) {
				if (suche[z]==wo[j]) { bs_anzahl++;break;}
			}
		
		}
		return bs_anzahl;
	}
	
	public static int Get_WortWert(string wort) {
		utils.DebugLog("Get_WortWert() ...");
		int ret=0;
		for (int z=0;z<wort.Length;z++) {
		
			// A letter missing from bs_info adds 0.
			ret+=Get_BSWert(wort[z].ToString());
		}
		return ret;
	}
	
	
	public static int Get_BSWert(string was) {
		for (int j=0;j<bs_info.Length;j++) {
			if (was==bs_info[j].bs) return bs_info[j].wert;
		}
		return 0;
	}
	
	public static int Get_BSWertAnPos(string was, int wo) {
		// A position past the end gives 0 instead of failing.
		if (wo >= was.Length) return 0;
		return Get_BSWert(was[wo].ToString());
	}
	
	//Suche im deutschen Woerterbuch!!
	public static bool Check_Buch(string was) {
		if (was == "") return false;
		for (int j=0;j<g_wort.Length;j++) {
			// The cheap length test skips the ToUpper comparison for most words.
			if (g_wort[j].Length!=was.Length) continue;
			if (g_wort[j].ToUpper()==was.ToUpper()) return true;
		}
		return false;
	}
}
