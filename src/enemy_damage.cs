/*
 * Tracks an enemy's health and turns each hit into a blood effect, a health-display update and
 * either a wounded reaction or death. damage_is drives the flow: at zero health it sets is_dead
 * and calls died_actions. died_actions releases positions on the enabled movement and attacking
 * components, retags the object, bumps the global kill count, refreshes the GUI, spawns a ragdoll
 * and destroys the object. Barrel and air-strike deaths deal 1000 damage through damage_is, then
 * spawn their explosion. The other public methods forward firing and stop orders to whichever
 * enemy behaviour components are attached.
 */
using UnityEngine;
using UnityEngine.Events;


public class enemy_damage : MonoBehaviour {

    bool state_is;     //used for state machine            
    /// <summary>
    /// Starts at 100, and damage is removed in whole numbers.
    /// </summary>
    int health_value = 100;
    [HideInInspector]
    public bool is_dead;
    UnityEngine.AI.NavMeshAgent navmesh;
    int spwn_id_is;       //number for each prefab to make it different objects from single prefab

    public GameObject blood_prefab;
    public GameObject dead_rag_doll;
    public GameObject explosion_prefeb;
    public GameObject health_dis_contrl;
    public GameObject barrel_explosion;
    public Animator animator;

    [HideInInspector]
    public int text_no;

    // Use this for initialization
    void Start() {

        // Searches this object and its children; start_shooting uses the result.
        animator = GetComponentInChildren<Animator>();
        navmesh = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    // Update is called once per frame
    void Update() {

    }


    public void damage_is(float damage_done) {

        if (!is_dead)   {

            // The cast truncates toward zero, so a hit of 25.7 takes 25 (100 becomes 75).
            health_value = health_value - (int)damage_done;
            Instantiate(blood_prefab, transform.position, Quaternion.identity);  //instnatiate the blood prefab

            //apply damage to the health display
            health_dis_contrl.SendMessage("change_health", health_value);

            // Zero counts as death (100 minus 100 triggers it), and is_dead makes any later call
            // skip all of this.
            if (health_value <= 0)  {        //check or player die or not

                is_dead = true;

                died_actions();
            }
            else               // not died only wonded
            {
                // A reaction plays only if its component is attached, active and enabled, so both
                // can play.
                if (GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled)
                {
                    GetComponent<enemy_movement2>().hit_play_2();
                }
                if (GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
                {
                    GetComponent<enemy_attacking_1>().play_hit_2();
                }
            }
        }
    }

    public void died_actions()
    {
         //stop the agent motion or moving stop

         if( GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled)      {

            GetComponent<enemy_movement2>().release_position();
        }
        if (GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
        {
            GetComponent<enemy_attacking_1>().release_position();
        }
        gameObject.tag = "dead_soldier";                    //change the tag to dead soldier 
        GameManager.soldier_killed += 1;                    //added to soldier killed


        // Needs an object tagged "ingamegui" that carries InGameGUI.
        GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>().update_soldier_killed();

        //instantiate the rag doll

        Instantiate(dead_rag_doll, transform.position, transform.rotation);

        destroy_me();


    }



    public void destroy_me() {

        Destroy(gameObject);
    }

    public void die_with_barrel_explosion() {

        // 1000 exceeds the full 100 health. The explosion still spawns if already dead, and Unity
        // defers Destroy to frame end, so position stays readable.
        damage_is (1000f);

        Instantiate(barrel_explosion, transform.position, Quaternion.identity);                     //barrel explosion played
    }

    public void die_with_air_strike() {

        damage_is(1000f);

        Instantiate(explosion_prefeb, transform.position, Quaternion.identity);                     //explosion played
    }

    
    public void start_shooting() {         //scream and start shooting

        // Unlike enemy_movement2, this only checks that the component exists, not that it is
        // enabled.
        if (GetComponent<enemy_movement1>() != null) {
            GetComponent<enemy_movement1>().start_firing();
            animator.SetBool("scared_run", true);
        }
        if (GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled)       {
            GetComponent<enemy_movement2>().start_action();
        }
  }

    public void my_spawn_id() {

    }

    public void golden_shot_stop_navmesh_agent()
    {
        if (GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled)       {
            GetComponent<enemy_movement2>().stop_movement();
        }
        if (GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
        {
            GetComponent<enemy_attacking_1>().stop_movement();
        }
    }
}
