using UnityEngine;

/// <summary>
/// UI sounds: the button click, played while sound is on.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    public AudioSource buttonSource;

    public void playButton()
    {
        if (buttonSource != null && Singleton<SoundManager>.Instance.getSound())
        {
            buttonSource.Play();
        }
    }
}
