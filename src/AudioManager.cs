using UnityEngine;

/// <summary>
/// Plays the music and the sound effects, each on its own source. Vars.bgm == 1 mutes the music and
/// Vars.snd == 1 the effects. Both are read every frame, so a sound button takes effect at once.
/// </summary>
public class AudioManager : MonoBehaviour
{
    AudioSource music;
    AudioSource effect;

    void Awake()
    {
        music = gameObject.AddComponent<AudioSource>();
        effect = gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {
        music.mute = Vars.bgm == 1;
        effect.mute = Vars.snd == 1;
    }

    public void PlayMusic(AudioClip clip, float volume)
    {
        Update();
        music.clip = clip;
        music.volume = volume;
        music.loop = true;
        music.Play();
    }

    public void Play(AudioClip clip)
    {
        Update();
        effect.PlayOneShot(clip);
    }
}
