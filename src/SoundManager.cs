/*
 * Keeps the sound and music toggles in step with the PlayerPrefs keys "sound" and "music" (1 on, 0
 * off, both default on). OnStart must run before changeMusic, because it finds the background
 * AudioSource under the camera's "bgmusic" child and applies the stored mute state.
 */
using UnityEngine;
using System.Collections.Generic;


public class SoundManager : Singleton<SoundManager> {

    public AudioSource bgAudioSource;
    public bool music = true;
    public bool sound = true;

    private Dictionary<string, AudioClip> m_BGMList = new Dictionary<string, AudioClip>();

    public void OnStart()
    {
        sound = getSound();
        bgAudioSource = Singleton<GameValues>.Instance.camera.transform.Find("bgmusic").GetComponent<AudioSource>();
        music = getMusic();
        bgAudioSource.mute = !music;
    }

    private void setSound(bool isOpen)
    {
        sound = isOpen;
        PlayerPrefs.SetInt("sound", isOpen ? 1 : 0);
    }

    public bool getSound()
    {
        return PlayerPrefs.GetInt("sound", 1) == 1;
    }


    public void changeSound()
    {
        // The sound toggle updates only the flag and the stored key; nothing in this class mutes
        // an audio source for it.
        sound = !sound;
        setSound(sound);
    }

    private void setMusic(bool isOpen)
    {
        bgAudioSource.mute = !isOpen;
        PlayerPrefs.SetInt("music", isOpen ? 1 : 0);
    }

    public bool getMusic()
    {
        return PlayerPrefs.GetInt("music", 1) == 1;
    }

    public void changeMusic()
    {
        music = !music;
        setMusic(music); 

    }

    public void StartBGM()
    {
        return;
    }

    public void StopBGM()
    {
    }


};
