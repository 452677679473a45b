/*
 * Picks a random clip from bg and plays it at a repeating interval. This only happens when music
 * is enabled in saved preferences, nothing is already playing, and the game is not paused, won or
 * under attack.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {
				
	public float soundTimeMin = 18;
	
	public float soundTimeMax = 50;
	
	void Start () {
		
		
		if (PlayerPrefs.GetString ("MusicOn", "True") == "True") {	
			
		// Delay (3 to 8 s) and interval are drawn once, so a draw of 30 keeps every call 30 s
		// apart for the whole scene.
		InvokeRepeating ("PlayMusic", Random.Range (3f, 8f), Random.Range (soundTimeMin, soundTimeMax)); 
	}
	
	}
	
	void PlayMusic(){
						
		if (!audio.isPlaying && !Global.isPause && !Global.isSucess && !Global.attack && bg.Length > 0) {
		
		audio.Stop();
					
		audio.clip = bg[Random.Range ( 0, bg.Length)]; 
					
		audio.Play(); 
			}
	}				
	
	// ---------------------------------------------------------------------
	// Background Musics 
	// ---------------------------------------------------------------------
	
	public AudioClip[] bg;	
	
}// BackgroundMusic
