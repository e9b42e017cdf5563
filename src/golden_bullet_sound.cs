/*
 * Plays one of three clips once through the object's AudioSource at full volume, unless the shared
 * mute flag is set; build_scene fills the three public clip fields.
 */
using UnityEngine;

public class golden_bullet_sound : MonoBehaviour {

    public AudioClip fire_sound;
    public AudioClip moving_sound;
    public AudioClip hit_sound;

    public void play_fire_sound() {

        play(fire_sound);
    }

    public void play_moving_sound() {

        play(moving_sound);
    }

    public void play_hit_sound() {

        play(hit_sound);
    }

    void play(AudioClip clip) {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        GetComponent<AudioSource>().PlayOneShot(clip, 1);
    }
}
