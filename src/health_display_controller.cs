using UnityEngine;

public class health_display_controller : MonoBehaviour {

    public void change_health(int health_value) {

        // The bar is full at 100 health and empty at 0 or below.
        Vector3 bar_scale = transform.localScale;
        bar_scale.x = Mathf.Max(0, health_value / 100f);
        transform.localScale = bar_scale;
    }
}
