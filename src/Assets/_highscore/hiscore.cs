/*
 * Keeps a highscore table of 100 places and stores it in PlayerPrefs under the keys hs_name_N,
 * hs_datum_N and hs_punkte_N. The table lives in static arrays that use indexes 1 to
 * hs_max_plaetze. HS_Read loads every place and resets paging. Make_Eintrag reads the table, finds
 * the place a score earns, pushes the lower entries down, inserts the new entry and writes all
 * places back. The Game Center and achievement methods only log through utils.DebugLog or have
 * empty bodies.
 */
using UnityEngine;

public class hiscore : MonoBehaviour {

	[System.NonSerializedAttribute]
	public static int hs_max_plaetze =100;
	[System.NonSerializedAttribute]
	public static int hs_pro_seite =10;
	[System.NonSerializedAttribute]
	public static string[] hs_name = new string[hs_max_plaetze+1];
	[System.NonSerializedAttribute]
	public static string[] hs_datum = new string[hs_max_plaetze+1];
	[System.NonSerializedAttribute]
	public static int[] hs_punkte =  new int[hs_max_plaetze+1];
	[System.NonSerializedAttribute]
	public static int hs_seite;
	[System.NonSerializedAttribute]
	public static int hs_max_seiten;
	
	public static void Init_GC() {
	}
	
	public static void Show_GC(string board) {
		utils.DebugLog("*** Show Gamecenter "+board);
	}
	
	public static void Eintrag_GC(int punkte, string eintrag_board) {
		utils.DebugLog("Eintrag GameCenter "+eintrag_board);
	}
	
	public static void Set_Achievement(string was) {
	}
	
	public static void Show_Achievements() {
	}
	
	public static void Make_Eintrag(string wer, int punkte) {
		
		HS_Read();
		int platz=-1;
		// The loop runs from the bottom up and the last hit wins, so platz ends as the smallest j
		// with punkte >= hs_punkte[j]. A tie ranks above the old entry. With 50, 40, 30 and then
		// zeros, a score of 40 gets place 2. Empty places hold 0, so any score of 0 or more finds
		// a place.
		for (int j=hs_max_plaetze;j>=1;j--) {
			if (punkte >= hs_punkte[j]) platz=j;
		}

		if (platz >= 1) {
			utils.DebugLog("platz: "+platz);
			// Copying from the bottom upward moves each entry before it is overwritten, and the
			// entry in the last place drops out.
			for (int j=hs_max_plaetze;j>platz;j--) {
				hs_punkte[j] = hs_punkte[j-1];
				hs_datum[j]  = hs_datum[j-1];
				hs_name[j]   = hs_name[j  -1];
			}
			
			hs_punkte[platz] = punkte;
			hs_name[platz]   = wer;
			string d = System.DateTime.Now.ToString("dd.MM.yy");
			hs_datum[platz]  = d;
			utils.DebugLog("datum: "+d);
		}
		
		// The table is written even when platz stayed -1, which stores the unchanged table again.
		HS_Write();
	}
	
	/// <summary>
	/// Uses the same search as Make_Eintrag without changing the table, and returns -1 only when
	/// the score is below every place.
	/// </summary>
	public static int Get_HSPlatz(int punkte) {
		HS_Read();

		int platz =-1;
		for (int j=hs_max_plaetze;j>=1;j--) {
			if (punkte >= hs_punkte[j]) platz=j;
		}
		return platz;
	}
	
	public static void HS_Read() {
	
		for (int j=1;j<=hs_max_plaetze;j++) {
			hs_name[j] =PlayerPrefs.GetString("hs_name_"+j,"---");
			hs_datum[j]=PlayerPrefs.GetString("hs_datum_"+j,"");
			hs_punkte[j]=PlayerPrefs.GetInt("hs_punkte_"+j,0);
		}
		
		hs_seite=1;
		// This is ceiling division: 100 places at 10 per page give 10 pages, and 105 places would
		// give 11.
		hs_max_seiten=hs_max_plaetze / hs_pro_seite;
		if (hs_max_plaetze % hs_pro_seite >0) hs_max_seiten++;
		
		utils.DebugLog("hs_max_seiten: "+hs_max_seiten);
	}
	
	public static void HS_Write() {
		for (int j=1;j<=hs_max_plaetze;j++) {
			PlayerPrefs.SetString("hs_name_"+j,hs_name[j]);
			PlayerPrefs.SetString("hs_datum_"+j,hs_datum[j]);
			PlayerPrefs.SetInt("hs_punkte_"+j,hs_punkte[j]);
		}
	}
	
	/// <summary>
	/// Only PlayerPrefs is cleared here, so the in-memory arrays keep their old values until the
	/// next HS_Read.
	/// </summary>
	public static void HS_Reset() {
		
		utils.DebugLog("HS_Reset()");
		for (int j=1;j<=hs_max_plaetze;j++) {
			PlayerPrefs.SetString("hs_name_"+j,"---");
			PlayerPrefs.SetString("hs_datum_"+j,"");
			PlayerPrefs.SetInt("hs_punkte_"+j,0);			
		}
	}
}
