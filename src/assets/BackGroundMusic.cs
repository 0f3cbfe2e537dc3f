/*
 * Plays the listed tracks from Resources/Music in order, starting at a random one and wrapping to
 * the first after the last. Update moves to the next track whenever playback stops, unloading the
 * previous clip first.
 */
using UnityEngine;

public class BackGroundMusic : MonoBehaviour {
	
	static string musicPath = "Music/";
	
	AudioClip 		_cachedMusic;
	
	private int indexNow;
	
	private readonly string[] playlist = new string[]{

		"5CentsBack",
		"90SecondsOfFunk",
		"CodeBlue",
		"HeavyDrumsBass",
		
	};
										
	void Start () {
		
		// The integer Range leaves out its upper bound, so the index always falls inside the
		// playlist.
		indexNow = UnityEngine.Random.Range(0, playlist.Length);
		
		_cachedMusic = Resources.Load<AudioClip>(musicPath + playlist[indexNow]);
		audio.clip = _cachedMusic;
		audio.Play();
	}
	
	void Update () {
		
		if (!audio.isPlaying) {
			
			NextMusic();
			
		}
		
	}
	
	public void NextMusic() {
		
		indexNow++;
		
		if (indexNow > playlist.Length - 1) {
			indexNow = 0;
		}
		
		if (_cachedMusic) {
			Resources.UnloadAsset(_cachedMusic);
		}
		
		_cachedMusic = Resources.Load<AudioClip>(musicPath + playlist[indexNow]);
		audio.clip = _cachedMusic;
		audio.Play();
	}
	
}
