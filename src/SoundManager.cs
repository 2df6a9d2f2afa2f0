/*
 * Audio holder that survives scene loads, reached through the static Instance set in Awake. Music
 * is switched by activating its MusicPlayer object. PlaySound loads a clip from Resources under
 * "Music/" by name.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource MusicPlayer;
    public AudioSource SoundPlayer;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayMusic()
    {
        MusicPlayer.gameObject.SetActive(true);
    }
    public void StopMusic()
    {
        MusicPlayer.gameObject.SetActive(false);
    }
    public void PlaySound(string name)
    {
        var clip = Resources.Load<AudioClip>("Music/" + name);
        SoundPlayer.clip = clip;
        SoundPlayer.PlayOneShot(clip);
    }

    public void StopSound()
    {
        SoundPlayer.Stop();
    }
}
