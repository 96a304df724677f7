/*
 * Plays sound effects and looping music on two AudioSources. Both sit on one created GameObject,
 * which also carries the AudioListener. Init must run before any other call. Clips load by name
 * from sound/ only while GData.data.isSound is set, and Set starts or stops the music.
 */
using System.Collections.Generic;
using UnityEngine;

public class GSound
{
    private static GameObject obj;
    private static AudioSource sound;
    private static AudioSource music;
    /// <summary>
    /// Looked up first by name; when it misses, the clip is loaded from sound/ plus the name.
    /// </summary>
    private static Dictionary<string, AudioClip> dic;
    private static string curmusic;

    public static void Init()
    {
        obj = new GameObject();
        obj.name = "GSound";
        sound = obj.AddComponent<AudioSource>();
        music = obj.AddComponent<AudioSource>();
        obj.AddComponent<AudioListener>();
        dic = new Dictionary<string, AudioClip>(20);
    }

    public static void play(string name, float volumeScale = 1)
    {
        if (!GData.data.isSound) { return; }
        AudioClip clip = null;
        if (!dic.TryGetValue(name, out clip))
        {
            clip = GRes.Load<AudioClip>("sound/" + name);
        }
        // PlayOneShot lets several effects overlap on the one source.
        sound.PlayOneShot(clip, volumeScale);
    }

    public static void playmusic(string name, float volumeScale = 1)
    {
        // The name is stored before the sound check, so a later Set(true) can start the last
        // requested music even if sound was off when it was asked for.
        curmusic = name;
        if (!GData.data.isSound) { return; }
        if (string.IsNullOrEmpty(curmusic)) { return; }
        AudioClip clip = null;
        if (!dic.TryGetValue(name, out clip))
        {
            clip = GRes.Load<AudioClip>("sound/" + name);
        }
        music.clip = clip;
        music.loop = true;
        music.volume = volumeScale;
        music.Play();
    }

    public static void Set(bool isopen)
    {
        if (isopen)
        {
            // Restarts the music from the beginning at volume 1, since playmusic's default
            // volumeScale is used.
            playmusic(curmusic);
        }
        else
        {
            music.Stop();
        }
    }
}
