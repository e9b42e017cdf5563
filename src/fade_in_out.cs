using UnityEngine;

/// <summary>
/// Fades the material of render_to_fade over duration seconds of scaled time: fade_out (sent by
/// golden_effect_controller.start_moving) to alpha fade_out_value, fade_in back to fade_in_value.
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

        if (is_fade_out || is_fade_in)
        {
            lerper += Time.deltaTime / duration;
            mat_to_fade.color = Color.Lerp(start_color, end_color, lerper);
        }






    }



    public void fade_in()
    {
        is_fade_out = false;
        is_fade_in = true;

        fade_in_value = 1;
        start_fade(fade_in_value);
    }
    /// <summary>
    /// start_moving sends this without DontRequireReceiver, so this method has to exist on the same
    /// object.
    /// </summary>
    public void fade_out()
    {
        is_fade_in = false;
        is_fade_out = true;

        fade_out_value = 0.5f;
        start_fade(fade_out_value);
    }

    // Fades from the material's colour now to that colour with the given alpha.
    void start_fade(float alpha)
    {
        mat_to_fade = render_to_fade.material;
        start_color = mat_to_fade.color;
        end_color = start_color;
        end_color.a = alpha;
        lerper = 0;
    }
}
