/*
 * Holds the game's audio clips on an object kept across scene loads and looks them up by field
 * name. Awake publishes this component through Vars.soundSource so other code can reach it.
 */
using UnityEngine;

public class SoundSource : MonoBehaviour {
  public AudioClip snd_bgm, snd_btn, snd_drop, snd_correct, snd_incorrect, snd_reset, snd_gameover;

	void Awake(){
    Vars.soundSource = GetComponent<SoundSource> ();
		DontDestroyOnLoad (this.gameObject);
	}

  /// <summary>
  /// An unknown name falls back to the button clip: for example "snd_jump" matches no check and
  /// returns snd_btn.
  /// </summary>
  public AudioClip getSnd(string name){
                AudioClip ss = snd_btn;
    if (name == "snd_bgm")    ss = snd_bgm;
    if (name == "snd_btn")    ss = snd_btn;
    if (name == "snd_drop")    ss = snd_drop;
    if (name == "snd_correct")    ss = snd_correct;
    if (name == "snd_incorrect")    ss = snd_incorrect;
    if (name == "snd_reset")    ss = snd_reset;
    if (name == "snd_gameover")    ss = snd_gameover;
    return ss;
  }
}
