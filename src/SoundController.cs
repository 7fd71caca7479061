/*
 * Plays menu and in-game music, jingles and one-shot effects through the AudioSource on this
 * object, which is kept alive across scene loads. Effects use PlayOneShot and check
 * Constants.isSoundOn; music and the level-complete and game-over clips replace the source's clip,
 * check Constants.isMusicOn and so cut off whatever music was playing.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController instance = null;

	public AudioClip menu_music_clip;
	public AudioClip ingame_music_clip;
	public AudioClip btn_sound_clip;
	public AudioClip level_complete;
	public AudioClip game_over;
	public AudioClip greenRing;
	public AudioClip carCrash;
	public AudioClip starsCollect;
	/// <summary>
	/// Static, so it outlives scene loads; the first Awake keeps its object and any later
	/// SoundController object is destroyed.
	/// </summary>
	static bool objCreated=false;
	
	public AudioClip[] GreetingSoundsList;
	public AudioClip[] CrashSoundsList;
	public AudioClip[] TrafficSoundsList;

	void Awake(){
		if (!objCreated) {
			instance = GetComponent<SoundController>();
			DontDestroyOnLoad(gameObject);
			objCreated = true;
		}else{
				Destroy (gameObject);
		}
	}


	public void GreetingSound(int index = -1){
		
		if (Constants.isSoundOn ()) {
			
			if (index == -1) {
				// index -1 picks a random clip; Random.Range with ints excludes the upper bound,
				// giving 0 to Length-1.
				index = Random.Range (0, GreetingSoundsList.Length);
			}
			GetComponent<AudioSource> ().PlayOneShot (GreetingSoundsList [index], 1.0f);
		
		}
	}

	public void CrashSound(){
		
		if (Constants.isSoundOn ()) {
			
			int index = Random.Range (0,CrashSoundsList.Length);
			GetComponent<AudioSource>().PlayOneShot(CrashSoundsList[index],1.0f);
		}
	}
	public void TrafficSound(){
		
		if (Constants.isSoundOn ()) {
			int index = Random.Range (0,TrafficSoundsList.Length);
			GetComponent<AudioSource>().PlayOneShot(TrafficSoundsList[index],1.0f);
		}
	}
	
	public void MenuMusicPlay(){
		
		if (Constants.isMusicOn ()) {
			gameObject.GetComponent<AudioSource> ().clip = menu_music_clip;
			GetComponent<AudioSource> ().Play ();
			print ("menu music");
		}
	}
	
	public void IngameMusicPlay(){
		
		if (Constants.isMusicOn ()) {
			gameObject.GetComponent<AudioSource> ().clip = ingame_music_clip;
			GetComponent<AudioSource> ().Play ();
		}
	}
	
	/// <summary>
	/// Called after the music setting changes: restarts menu music if it is now on, otherwise stops
	/// playback.
	/// </summary>
	public void StopMusicCheck(){
		
		if (Constants.isMusicOn ()) {
			MenuMusicPlay();
		} 
		else {
			GetComponent<AudioSource> ().Stop ();
		}
	}
	
	public void ButtonSoundPlay(){
		
		
		// Unlike the other effect methods, this also skips playing when no AudioSource is
		// attached.
		if (Constants.isSoundOn () && gameObject && GetComponent<AudioSource> ()) {
			
			GetComponent<AudioSource> ().PlayOneShot (btn_sound_clip, 1.0f);
		}
	}

	public void StarsSoundPlay(){
		
		if (Constants.isSoundOn ()) {
			GetComponent<AudioSource> ().PlayOneShot (starsCollect, 1.0f);
		}
	}

	public void GreenRingSoundPlay(){
		
		if (Constants.isSoundOn ()) {
			GetComponent<AudioSource> ().PlayOneShot (greenRing, 1.0f);
		}
	}

	public void CarCrashSoundPlay(){
		
		if (Constants.isSoundOn ()) {
			GetComponent<AudioSource> ().PlayOneShot (carCrash, 1.0f);
		}
	}

	public void LevelCompleteSound(){
		
		if (Constants.isMusicOn ()) {
			gameObject.GetComponent<AudioSource> ().clip = level_complete;
			GetComponent<AudioSource> ().Play ();
		}
	}

	public void GameOverSound(){
		
		if (Constants.isMusicOn ()) {
			gameObject.GetComponent<AudioSource> ().clip = game_over;
			GetComponent<AudioSource> ().Play ();
		}
	}

}
