/*
 * Start caches the object's NavMeshAgent and the Animator on it or a child, and the other methods
 * need both, so none may run before Start. start_action and stop_movement switch the agent and the
 * run flag together, and release_position stops the soldier and then disables the script.
 */
using UnityEngine;

public class enemy_movement2 : MonoBehaviour {

    UnityEngine.AI.NavMeshAgent navmesh;
    Animator animator;

    void Start() {

        navmesh = GetComponent<UnityEngine.AI.NavMeshAgent>();
        animator = GetComponentInChildren<Animator>();
    }

    public void start_action() {

        navmesh.isStopped = false;
        animator.SetBool("run", true);
    }

    public void stop_movement() {

        navmesh.isStopped = true;
        animator.SetBool("run", false);
    }

    public void hit_play_2() {

        animator.SetTrigger("hit");
    }

    public void release_position() {       //dead: stop and leave the soldier alone

        stop_movement();
        enabled = false;
    }
}
