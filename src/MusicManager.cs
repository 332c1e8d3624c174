using UnityEngine;

// background music: one looping AudioSource kept across scenes, playing while music is on
public class MusicManager : MonoBehaviour {
	private static MusicManager instance;

	public static MusicManager GetInstance(){
		if(instance == null){
			GameObject go = new GameObject("MusicManager");
			DontDestroyOnLoad(go);
			go.AddComponent<AudioSource>().loop = true;
			instance = go.AddComponent<MusicManager>();
		}
		return instance;
	}

	public void ChangeMusic(){
		SetMusicOn(GameVar.GetMusicOn());
	}

	public void SetMusicOn(bool on){
		AudioSource music = GetComponent<AudioSource>();
		if(!on){
			music.Stop();
		}else if(!music.isPlaying){
			music.Play();
		}
	}
}
