/*
 * When enabled, it asks the object's components to play the fire sound; on its first frame it
 * marks itself reached and tells them to start moving and play the moving sound.
 */
using UnityEngine;

public class golden_bullet_starter : MonoBehaviour {



	#region Variables

	private bool reached = false;

	private float speed = 20;

	#endregion Variables





	void OnEnable(){
		gameObject.SendMessage ("play_fire_sound");
	}


	// Use this for initialization
	void Start ()
	{

		reached = true;
		reached_at_point ();

	}
	
	// Update is called once per frame
	void Update ()

	{
		if (reached == true) {
			return;
		} 
	}


	public void reached_at_point(){
	
		reached = true;

		gameObject.SendMessage ("start_moving");
		gameObject.SendMessage ("play_moving_sound");
	}

}
