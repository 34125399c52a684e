/*
 * Holds shared static helpers. They cover the font directory chosen by screen width, a language
 * code taken from the system language, and mouse hit tests in GUI coordinates. Sound on or off is
 * kept in PlayerPrefs, with one looping ambient source and one-shot clips loaded from
 * Resources/sound. DebugLog has an empty body, so every log call in the program does nothing.
 */
using UnityEngine;

public class utils : MonoBehaviour {

	[System.NonSerializedAttribute]
	public static float zoom_faktor =1;
	
	///bool für Sound
	[System.NonSerializedAttribute]
	public static bool sound_an;
	
	[System.NonSerializedAttribute]
	public static AudioSource audio_ambiente;
	
	[System.NonSerializedAttribute]
	public static string cur_lang; //Sprachschlüssel
	
	
	[System.NonSerializedAttribute]
	public static string fnt_dir; //Extension for Font-Directory
	
	[System.NonSerializedAttribute]
	public static bool dreh_screen; //KEINE VERWENDUNG !
	
	/*DEBUGGING*/
	public static void DebugLog(string was) {
	}
	
	public static void GetFontDir() {
		// A width above 1024 gives "hi", 800 to 1024 gives "gr", and anything below 800 gives
		// "kl".
		if (Screen.width > 1024) fnt_dir="hi"; 
			else if (Screen.width >= 800) fnt_dir="gr"; else fnt_dir="kl";
	
	}
	
	public static void Set_Language() {
		if (Application.systemLanguage==SystemLanguage.German) cur_lang="de"; else cur_lang="en";
	}
	
	/*** Maus ***/
	public static bool MausRect(Rect r)
	{
		bool ret=false;
		
		float px = Input.mousePosition.x;
       	// Input measures y from the bottom, while GUI Rects measure it from the top. For example,
       	// a height of 768 and a mouse y of 700 give py 68.
       	float py = Mathf.Abs(Input.mousePosition.y - Screen.height);  
       	
       	// The comparisons are strict, so a point exactly on an edge is not a hit.
       	if ( ((px > r.x) ) && (px < r.x + r.width) ) { 
       		if ( ((py > r.y) && (py < r.y + r.height))) { 
       			ret=true;
       		}
       		else ret=false;
       	}
       	else ret=false;
		
		// Every hit plays the click sound, even when the call is only a check.
		if (ret) Klang("click");
		return ret;
	}
	/*** SOUND ***/
	
	public static void Get_Sound() {
		// The default is 1, so sound starts on when nothing is stored yet.
		if (PlayerPrefs.GetInt("sound",1) == 1) sound_an=true; else sound_an=false;
		
	}
	
	public static void Set_Sound() {
			if (sound_an ==true) {
				PlayerPrefs.SetInt("sound",1);
				// The ambient source exists only after the first Ambiente call, hence the null
				// checks.
				if (audio_ambiente != null) audio_ambiente.volume=1;
			} else {
				PlayerPrefs.SetInt("sound",0);
				if (audio_ambiente != null) audio_ambiente.volume=0;
			}
	}
	
	public static void Ambiente(string was) {
		if (!sound_an) return;
		AudioClip ac = (AudioClip)Resources.Load("sound/"+was);
		if (ac == null) return;
		
		// One shared source is reused, so a new call replaces the clip that is playing.
		if (audio_ambiente == null) {
			
			GameObject soundMan = new GameObject("ambient_"+was);		
			audio_ambiente = (AudioSource)soundMan.AddComponent(typeof(AudioSource));
			
		}
		audio_ambiente.clip = ac;
		audio_ambiente.loop=true;
		audio_ambiente.Play();
	}

	
	public static void Klang(string was) {
		if (!sound_an) return;
		
		AudioClip ac = (AudioClip)Resources.Load("sound/"+was);
		if (ac == null) return;
	
		GameObject soundMan = new GameObject("sound_"+was);		
		AudioSource a = (AudioSource)soundMan.AddComponent(typeof(AudioSource));
		a.clip = ac;
		a.Play();
		// The object is destroyed once the clip's length has passed.
		Destroy(soundMan,ac.length);
			
	}
}
