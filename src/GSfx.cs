/*
 * Plays a sound unless any sound was played through this class less than 0.1 seconds ago.
 */
using UnityEngine;

public class GSfx {
    static float time;
    public static void Play(string name) {
        if (Time.time - time > 0.1f) {
            time = Time.time;
            GSound.play(name);
        }
    }
}
