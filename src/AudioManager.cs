using UnityEngine;

//AUDIO SOURCE is a requirement
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour {

	/// <summary>
	/// INITIALIZATION
	/// </summary>	
	
	//Background audio clips
	public AudioClip[] audioClipArrayForMusic = new AudioClip[20];
	//SFX audio clips
	public AudioClip[] audioClipArrayForSFX = new AudioClip[20];
	
	/// <summary>
	/// Written by any code to request a track; the change is picked up on the next Update.
	/// </summary>
	public static int audioClipMusicIDToPlay = 0;	
	/// <summary>
	/// Starts at -1 so the first Update always starts track 0.
	/// </summary>
	private	int audioClipMusicIDToPlayCache = -1;	
	
	public AudioManager()
	{		
	}	
	
	// Use this for initialization
	void Start () {
		
		//Always play the music in loop
		audio.loop = true;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		//Check which music should be looped
		CheckWhichMusicToLoop();
		
		//If a new audioClip is requested, play the music
		if(audioClipMusicIDToPlay != audioClipMusicIDToPlayCache)
		{
			// Restarts playback only when the requested index changes; setting the same index
			// every frame (as the HUD does) keeps the track playing.
			audio.Stop(); 
			audioClipMusicIDToPlayCache = audioClipMusicIDToPlay;
			// The index must stay inside the music array, or this throws.
			audio.clip = audioClipArrayForMusic[audioClipMusicIDToPlay];
			audio.Play();
		}		
	}
	
	//Check which music should be looped
	private void CheckWhichMusicToLoop()
	{
		// Track 0 loops; the game-over tracks 1 and 2 play once.
		if(audioClipMusicIDToPlay == 0) //If it is the main menu
		{
			audio.loop = true; //loop music in the main menu
		}
		else
		{
			//all other musics play just one time
			audio.loop = false;
		}		
	}	
}
