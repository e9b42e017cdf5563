/*
 * Plays voice lines and effects through one AudioSource in answer to messages from other objects,
 * which find it by its interactive_sound tag. Each public method picks a fixed clip or a random
 * entry from its array and plays it as a one-shot, mostly returning at once when
 * GameManager1.isSoundMute is set. Array clips mostly use the quieter generic_vol, while single
 * clips mostly play at full volume. generic_player keeps spoken lines from overlapping by holding
 * back one clip until the current one has had time to finish.
 */
using UnityEngine;
using System.Collections;

public class interactive_sound_player : MonoBehaviour
{



    private float generic_vol = 0.3f;

    public AudioSource audio_player;


    public AudioClip[] mans_left;

    public AudioClip[] dont_waste_bullet;

    public AudioClip[] golden_bullet;

    public AudioClip head_shot;

    public AudioClip[] kill_them_all;

    public AudioClip looser;

    public AudioClip[] mission_accom;

    public AudioClip open_fire;

    public AudioClip random_military_sound;

    public AudioClip request_air_support;

    public AudioClip shoot_for_head;

    public AudioClip try_again;

    public AudioClip try_some_time;

    public AudioClip under_heavy_fire;

    public AudioClip you_are_notgood;

    public AudioClip you_not_forjob;

    public AudioClip[] you_are_spotted;

    public AudioClip[] generic_mission_fail;

    public AudioClip spotted_sound;

    public AudioClip[] wave_sounds;

	public AudioClip fire_sound;



    void Awake()
    {

        // Tagged in Awake so objects looking it up by tag in their Start, such as
        // golden_effect_controller, can find it.
        gameObject.tag = "interactive_sound";





    }

    // Use this for initialization
    void Start()
    {

        // Replaces whatever source was assigned in the inspector with the AudioSource on this
        // object.
        audio_player = GetComponent<AudioSource>();

    }




    public void play_mans_left(int no)
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        // An index past the array or an empty slot only logs a message instead of playing.
        if (no < mans_left.Length && mans_left[no] != null)
        {
            audio_player.PlayOneShot(mans_left[no], generic_vol);


        }
        else
        {
            print("check mans left array! there is a problem");
        }

    }


    public void play_looser()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        audio_player.PlayOneShot(looser, 1);

    }


    public void play_mission_accomplished()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        
        int random_index = Random.Range(0, mission_accom.Length);

        audio_player.PlayOneShot(mission_accom[random_index], generic_vol);

    }


    public void play_open_fire()
    {
        generic_player(open_fire);

    }





    public void play_random_military_sound()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        audio_player.PlayOneShot(random_military_sound, 1);

    }



    public void play_request_air_support()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        audio_player.PlayOneShot(request_air_support, 1);

    }


    public void play_under_heavyfire()
    {
        if (GameManager1.isSoundMute)
        {
            return;
        }

        audio_player.PlayOneShot(under_heavy_fire, 1);

    }


    public void play_spotted_sound()
    {

		if (GameManager1.isSoundMute)
		{
			return;
		}

		audio_player.PlayOneShot(spotted_sound, 1);

	}


    public void play_generic_mission_fail()
    {
        if (GameManager1.isSoundMute)
        {
            return;
        }

        int random_index = Random.Range(0, generic_mission_fail.Length);



        audio_player.PlayOneShot(generic_mission_fail[random_index], generic_vol);

    }



    /// <summary>
    /// Mute is checked inside generic_player rather than here.
    /// </summary>
    public void play_wave_sound()
    {


        int random_index = Random.Range(0, wave_sounds.Length);



        generic_player(wave_sounds[random_index])           ;





    }




    /// <summary>
    /// State for the one-slot queue: current_clip is the last clip generic_player started, and
    /// is_queued marks that queued_clip is waiting in play_queued.
    /// </summary>
    private AudioClip current_clip;
    private bool is_queued;
    private AudioClip queued_clip;

    public void generic_player(AudioClip sound_clip)
    {
        if (GameManager1.isSoundMute)
        {
            return;
        }

        // Trace: with clip A (3 s) playing, a call with B queues it and waits 3 s; a third call
        // with C while B is still waiting falls to the else branch and plays over A at once.
        // isPlaying is true for any one-shot on the source, including ones started by the other
        // methods.
        if (current_clip != null && audio_player.isPlaying && !is_queued)
        {
            is_queued = true;
            queued_clip = sound_clip;

            // Waits the full length of the current clip rather than the time left, so the queued
            // clip starts after the current one ends by however much of it had already played.
            StartCoroutine(play_queued(current_clip.length));
        }
        else
        {
            current_clip = sound_clip;
            audio_player.PlayOneShot(sound_clip, generic_vol);
        }




    }


    IEnumerator play_queued(float time_to_wait)
    {

        // WaitForSeconds counts scaled time, so under the golden shot's slow motion the wait
        // stretches; at time scale 0.5 a 3 s wait takes 6 real seconds.
        yield return new WaitForSeconds(time_to_wait);

        is_queued = false;

        current_clip = queued_clip;
        audio_player.PlayOneShot(queued_clip, generic_vol);


    }




    public void play_youare_notforjob()
    {
        generic_player(you_not_forjob);

    }



    public void play_you_spotted()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        int random_index = Random.Range(0, you_are_spotted.Length);

        audio_player.PlayOneShot(you_are_spotted[random_index], generic_vol);

    }




    public void play_youare_notgood()
    {
        generic_player(you_are_notgood);

    }


    public void play_dont_waste_bulet()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        int random_index = Random.Range(0, dont_waste_bullet.Length);

        audio_player.PlayOneShot(dont_waste_bullet[random_index], generic_vol);

    }




    public void play_golden_shot()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }
        else
        {

            // Skipped entirely while anything is playing, rather than queued.
            if (audio_player.isPlaying)
            {
                return;
            }

            int random_index = Random.Range(0, golden_bullet.Length);

            audio_player.PlayOneShot(golden_bullet[random_index], generic_vol);


        }
    }



    public void play_head_shot()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        audio_player.PlayOneShot(head_shot, 1);

    }




    public void play_kill_em_all()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }

        int random_index = Random.Range(0, kill_them_all.Length);

        audio_player.PlayOneShot(kill_them_all[random_index], generic_vol);

    }




    public void play_kill_them_all()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }
        int random_index = Random.Range(0, kill_them_all.Length);

        audio_player.PlayOneShot(kill_them_all[random_index], generic_vol);

    }




    public void play_shoot_for_head()
    {
        generic_player(shoot_for_head);

    }




    public void play_try_again()
    {
        generic_player(try_again);


    }





    public void try_some_othertime()
    {
        generic_player(try_some_time);

    }

    public AudioClip barrel_blast;
    public void barrel_shot_sound()
    {

        if (GameManager1.isSoundMute)
        {
            return;
        }


        audio_player.PlayOneShot(barrel_blast,1);


    }


	public void play_fire_sound(){
		if (GameManager1.isSoundMute)
		{
			return;
		}

		// Each shot uses a random volume from 0.01 to 0.5.
		float fire_vol=Random.Range(0.01f,0.5f);


		// With integer bounds the max is excluded, giving 0, 1 or 2, so about one call in three
		// makes a sound.
		if (Random.Range (0, 3) == 0) {

			audio_player.PlayOneShot	(fire_sound,fire_vol);

		}

				
		


	}


}
