/*
 * After start_backing names an object, each Update moves away from it at 10 units per scaled
 * second while facing it; passing null, or destroying that object, stops the motion.
 */
using UnityEngine;

public class golden_cam_controller : MonoBehaviour {

    GameObject backing_from;       //the golden bullet that the camera left
    float backing_speed = 10;

    void Update() {

        if (backing_from != null)
        {
            transform.position += (transform.position - backing_from.transform.position).normalized * backing_speed * Time.deltaTime;
            transform.LookAt(backing_from.transform.position);
        }
    }

    public void start_backing(GameObject from_object) {

        backing_from = from_object;
    }
}
