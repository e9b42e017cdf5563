/*
 * Awake stores this instance in a static field, replacing any earlier one.
 */
using UnityEngine;

public class bullet_manager : MonoBehaviour {

    public static bullet_manager Instance;

    public float bullet_damage_capacity;

    void Awake() {

        Instance = this;
    }
}
