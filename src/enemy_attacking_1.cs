/*
 * Start caches the object's NavMeshAgent and the Animator on it or a child, so the other methods
 * must not run before Start; release_position stops the agent and then disables the script.
 */
using UnityEngine;

public class enemy_attacking_1 : MonoBehaviour {

    UnityEngine.AI.NavMeshAgent navmesh;
    Animator animator;

    void Start() {

        navmesh = GetComponent<UnityEngine.AI.NavMeshAgent>();
        animator = GetComponentInChildren<Animator>();
    }

    public void play_hit_2() {

        animator.SetTrigger("hit");
    }

    public void stop_movement() {

        navmesh.isStopped = true;
    }

    public void release_position() {       //dead: stop and leave the soldier alone

        stop_movement();
        enabled = false;
    }
}
