using UnityEngine;

/// <summary>
/// Receives fade_out from golden_effect_controller.start_moving and records the request in
/// is_fade_out and fade_out_value.
/// </summary>
public class fade_in_out : MonoBehaviour
{

    Material mat_to_fade;

    public Renderer render_to_fade;
    private bool is_fade_out;
    private bool is_fade_in;
    private float fade_out_value;
    private float fade_in_value;

    private Color start_color;
    private Color end_color;

    private float duration = 1;
    private float lerper;

    // Use this for initialization
    void Start()
    {
        is_fade_in = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (is_fade_out)
        {



        }






    }



    public void fade_in()
    {


    }
    /// <summary>
    /// start_moving sends this without DontRequireReceiver, so this method has to exist on the same
    /// object.
    /// </summary>
    public void fade_out()
    {
        is_fade_out = true;

        fade_out_value = 0.5f;
    }
}
