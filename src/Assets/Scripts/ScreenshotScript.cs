/*
 * Captures PNG screenshots when Shift+S is pressed, saving each to the save folder under the first
 * unused four-digit number. A separate method, when called, captures numbered frames into a video
 * folder at most once every 1/15 second.
 */
using System;
using UnityEngine;
using System.IO;

[System.Serializable]
public class ScreenshotScript : MonoBehaviour {
	
	int screen_nr=1;

	// Video_Recording
	bool video_rec;
	int video_frame=1;
	float video_timer;

	//tastendruck ausführen
	bool make_screenshot;
	int screenshot_timer;
	// Use this for initialization
	public virtual void Start () {
		if (Application.isEditor) {
			Directory.CreateDirectory("save");
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// GetKeyDown is true only in the frame S goes down, so holding the keys gives one capture.
		if (Input.GetKey("left shift") && Input.GetKeyDown("s")) {
			Init_Screenshot();
		}	
	}
	public virtual void Init_Screenshot () {
		Make_Screenshot();
	}	
		
	public virtual void Make_Screenshot () {
		
		
		
		int nummer=1;
		bool vorhanden = false;
		string name = null;
		//prüft ob bild schon vorhanden, wenn ja zähler +1
		while (vorhanden == false)	 {
			// The d4 format pads to four digits, so 7 becomes 0007.
			var nummer_string = nummer.ToString ("d4");

			name = "save/" + "screen" + nummer_string + ".png";
		
		
			try
			{
				if (vorhanden == false)
				{
					// Opening succeeds for an existing file, so with screen0001 and screen0002
					// present the loop settles on screen0003.
					StreamReader Lesen = new StreamReader(name);
					Lesen.Close();
					nummer = nummer +1;
				}                               
			}
			catch (Exception)
			{      
				vorhanden = true;             
			}
		}//ende while
			
		Debug.Log("Make Screenshot() " + name);
		Application.CaptureScreenshot(name);

		
	}//ende make_screenshot
	
	public virtual void video_recording () {	
				
		if (Time.time > video_timer) { //video_timer
			// The counter starts at 1 and rises before naming, so the first frame is video0002.
			video_frame ++;
			var video_name = "video/" + "video" + video_frame.ToString ("d4") + ".png"; 
		
			Application.CaptureScreenshot(video_name);
			
			// The timer starts at 0, so the first call captures at once.
			video_timer = Time.time + 1f/15f;
			Debug.Log("video_rec " + video_name);
		}//ende video_timer
	}
}
