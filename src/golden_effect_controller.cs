/*
 * Drives a golden bullet's slow-motion flight toward a target while a camera animation follows it.
 * Awake halts enemies, halves the time scale and hides the zoom panel. Once start_moving arrives
 * from the object's other components, Update lerps the bullet from its start position to
 * final_target. Near the end the camera is detached and told to back away. On arrival the target
 * is damaged, time is restored and the bullet destroys itself, but only if set_final_gb supplied
 * an object.
 */
using UnityEngine;

public class golden_effect_controller : MonoBehaviour
{

	public static bool is_golden_bullet;
	public GameObject cam_object;

	private Vector3 final_target;
	private GameObject final_gb;

	private float speed_of_bullet = 200;



	private bool start_movement;

	
	private float bullet_damage_value = 10.0f;


    private GameObject zoom_panel;

	// Use this for initialization
	void Awake()
	{
		stop_all_enemies();


		Time.timeScale = 0.5f;
		is_golden_bullet = true;


		if (GameObject.FindGameObjectWithTag("zoom_panel") != null)
		{
			zoom_panel = GameObject.FindGameObjectWithTag("zoom_panel");
			zoom_panel.SetActive(false);
		}




	}






	private Animation cam_anim;


	private float time_of_lerper = 0.25f;


	// Use this for initialization
	void Start()
	{
		once = false;
		speed_of_bullet = 10;

		if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
		{
			GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_golden_shot");
		}

		cam_anim = cam_object.GetComponent<Animation>();


		// Sets the flight length in scaled seconds; for example, a 2.9 s clip gives 0.2, so
		// speed_lerper reaches 1 after 0.2 scaled seconds.
		time_of_lerper = cam_anim["cam_anim1"].length / 14.5f;

		cam_anim["cam_anim1"].speed = 2.5f;

		StartPosition = transform.position;


	}

	private float speed_lerper;
	private Vector3 StartPosition;

	private bool once;

	// Update is called once per frame
	void Update()
	{

		if (Time.timeScale <= 0 || !start_movement)
		{
			return;
		}

		speed_lerper += (Time.deltaTime / time_of_lerper);
		// Eases the time scale from 0.5 toward 0.1 at 0.5 per scaled second, so the slowdown
		// itself slows as deltaTime shrinks.
		Time.timeScale = Mathf.MoveTowards (Time.timeScale,0.1f , 0.5f*Time.deltaTime);

		transform.position = Vector3.Lerp(StartPosition, final_target, speed_lerper);
		if (speed_lerper >= 1 && final_gb != null)
		{
			manipulate_final_effect();
		}
		// Past 85% of the path the camera is released; once stops the detach from repeating on
		// every later frame.
		if (speed_lerper >= 0.85 && (!once))
		{
			stop_cam_nullparent();
			once = true;
		}





	}



	public void set_final_target(Vector3 target_to_set)
	{
		final_target = target_to_set;

		transform.LookAt(final_target);
	}
	public void set_final_gb(GameObject gb_to_set)
	{


		// A null argument leaves any earlier target object in place.
		if (gb_to_set != null)
		{
			final_gb = gb_to_set;
		}


	}
	public void manipulate_final_effect()
	{
		if (final_gb.tag == "enemy_soldier")
		{


            bullet_damage_value = bullet_manager.Instance.bullet_damage_capacity;


            final_gb.SendMessage("damage_is", 10000f);





		}

		Time.timeScale = 1;
		gameObject.SendMessage("play_hit_sound");


		if (zoom_panel != null)
		{
			zoom_panel.SetActive(true);
		}

		Destroy(gameObject);
	}



	public void start_moving()
	{
		start_movement = true;
		gameObject.SendMessage("fade_out");
		Time.timeScale = 0.5f;

		start_cam_animation ();

	}

	public void start_cam_animation()
	{

		cam_object.GetComponent<Animation>().CrossFade ("cam_anim1",0.01f);

	}





	public void stop_cam_nullparent()
	{
		




		cam_object.transform.parent = null;
		cam_object.GetComponent<Animation>().Stop();
		cam_object.SendMessage("start_backing",gameObject);
	}





	public void stop_all_enemies(){

		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy_soldier");



		if (enemies.Length > 0) {


			foreach (GameObject each_es in enemies) {
				if (each_es != null) {
					
			

					each_es.SendMessage("golden_shot_stop_navmesh_agent",SendMessageOptions.DontRequireReceiver);
				}


			}


		}
			
	}






}
