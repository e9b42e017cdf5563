/*
 * start_firing sets the fire flag on the Animator on the object or a child.
 */
using UnityEngine;

public class enemy_movement1 : MonoBehaviour {

    public void start_firing() {

        GetComponentInChildren<Animator>().SetBool("fire", true);
    }
}
