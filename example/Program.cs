// The start: does Unity's part and no more. It builds the scene as Unity would load it, runs one
// frame, then reads commands, one a line, and prints a status line after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Filled by build_scene and read by run and status, so build_scene has to run before either; a
    /// second build replaces them all with the new scene's objects.
    /// </summary>
    static GameObject gui, zoom_panel, cam, golden_bullet;
    static GameObject[] soldiers;

    public static void Main()
    {
        build_scene();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Reflection wraps an exception thrown inside a script method in an outer one, so the
            // inner message is printed; a bad line prints an error and reading goes on.
            try { run(line); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
    }

    public static void build_scene()
    {
        // Clears every object, pending destroy and coroutine from an earlier build, so tests can
        // rebuild the scene; the time scale is set here because Reset leaves Time alone.
        Engine.Reset();
        Time.timeScale = 1;
        var sound = new GameObject("sound");
        sound.AddComponent<AudioSource>();
        give_clips(sound.AddComponent<interactive_sound_player>());
        gui = new GameObject("gui") { tag = "ingamegui" };
        gui.AddComponent<InGameGUI>();
        gui.AddComponent<Text>();
        new GameObject("game").AddComponent<bullet_manager>();
        zoom_panel = new GameObject("zoom_panel") { tag = "zoom_panel" };
        cam = new GameObject("camera");
        cam.transform.position = new Vector3(0, 1, 0);
        cam.AddComponent<Animation>().AddClip(new AnimationClip { length = 2.9f }, "cam_anim1");
        cam.AddComponent<golden_cam_controller>();

        // Prefabs start inactive, so their scripts neither wake nor run in frames nor match Find;
        // Instantiate copies one and activates the copy.
        GameObject blood = prefab("blood"), ragdoll = prefab("ragdoll"), explosion = prefab("explosion"), barrel_explosion = prefab("barrel_explosion");
        golden_bullet = prefab("golden_bullet");
        golden_bullet.AddComponent<AudioSource>();
        give_clips(golden_bullet.AddComponent<golden_bullet_sound>());
        var bullet_renderer = golden_bullet.AddComponent<Renderer>();
        golden_bullet.AddComponent<fade_in_out>().render_to_fade = bullet_renderer;
        golden_bullet.AddComponent<golden_effect_controller>().cam_object = cam;
        golden_bullet.AddComponent<golden_bullet_starter>();

        // Builds a soldier at (x, 0, 30) with a model child holding the Animator and a health_bar
        // child, and hands its enemy_damage the shared prefabs.
        GameObject soldier(string name, float x)
        {
            var s = new GameObject(name) { tag = "enemy_soldier" };
            s.transform.position = new Vector3(x, 0, 30);
            child(s, "model").AddComponent<Animator>();
            var damage = s.AddComponent<enemy_damage>();
            damage.health_dis_contrl = child(s, "health_bar");
            damage.health_dis_contrl.AddComponent<health_display_controller>();
            (damage.blood_prefab, damage.dead_rag_doll, damage.explosion_prefeb, damage.barrel_explosion) = (blood, ragdoll, explosion, barrel_explosion);
            return s;
        }
        soldiers = new[] { soldier("soldier1", 0), soldier("soldier2", 10) };
        soldiers[0].AddComponent<enemy_movement2>();
        soldiers[1].AddComponent<enemy_movement1>();
        soldiers[1].AddComponent<enemy_attacking_1>();
        // The agents must exist before the first frame, since the movement and attack scripts look
        // them up once in Start.
        foreach (var s in soldiers) s.AddComponent<UnityEngine.AI.NavMeshAgent>();
        // This first frame runs Start and then Update once for every active script before the
        // first status line.
        Engine.RunFrame();
        status();
    }

    static GameObject prefab(string name)
    {
        var p = new GameObject(name);
        p.SetActive(false);
        return p;
    }

    static GameObject child(GameObject parent, string name)
    {
        var c = new GameObject(name);
        c.transform.parent = parent.transform;
        return c;
    }

    // Every AudioClip field gets a clip named after it, every AudioClip[] three, each 2 s long.
    static void give_clips(Component script)
    {
        AudioClip clip(string name) => new AudioClip { name = name, length = 2 };
        foreach (var f in script.GetType().GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(script, clip(f.Name));
            if (f.FieldType == typeof(AudioClip[])) f.SetValue(script, new[] { clip(f.Name + "_0"), clip(f.Name + "_1"), clip(f.Name + "_2") });
        }
    }

    public static void run(string line)
    {
        // Only two- or three-word commands name an object: the second word after golden, else the
        // first. For example, golden soldier1 and soldier1 damage_is 12.9 both look up soldier1.
        // Find skips inactive and destroyed objects, so a removed soldier is unknown.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var name = words.Length is 2 or 3 ? words[words[0] == "golden" ? 1 : 0] : null;
        var target = name == null ? null : GameObject.Find(name);
        // frames and mute are tested before the unknown-object case because their second word
        // names no object; mute turns sound off only for the word on.
        if (words.Length == 2 && words[0] == "frames")
            for (int i = int.Parse(words[1]); i > 0; i--) Engine.RunFrame();
        else if (words.Length == 2 && words[0] == "mute")
            GameManager1.isSoundMute = words[1] == "on";
        else if (words.Length is 2 or 3 && target == null)
            Console.WriteLine("unknown object: " + name);
        else if (words.Length == 2 && words[0] == "golden")
        {
            // The copy starts at the camera's position and rotation, and the camera is parented to
            // it before the target is handed over.
            var bullet = GameObject.Instantiate(golden_bullet, cam.transform.position, cam.transform.rotation);
            cam.transform.parent = bullet.transform;
            var shot = bullet.GetComponent<golden_effect_controller>();
            shot.set_final_target(target.transform.position);
            shot.set_final_gb(target);
        }
        else if (target != null)
            target.SendMessage(words[1], words.Length == 3 ? float.Parse(words[2], CultureInfo.InvariantCulture) : null);
        else
            Console.WriteLine("unknown command: " + line);
        status();
    }

    static void status()
    {
        // A destroyed soldier compares equal to null yet keeps its name, so it prints as soldier2
        // destroyed; otherwise the health bar's x scale is printed, 1.00 before any damage.
        var bars = soldiers.Select(s => s.name + " " + (s == null ? "destroyed" : s.GetComponent<enemy_damage>().health_dis_contrl.transform.localScale.x.ToString("0.00")));
        // A parent whose object was destroyed also compares equal to null, so it prints as none.
        var parent = cam.transform.parent == null ? "none" : cam.transform.parent.gameObject.name;
        Console.WriteLine($"time {Time.timeScale:0.00} | killed {GameManager.soldier_killed} | gui {gui.GetComponent<Text>().text} | {string.Join(" | ", bars)}"
            + $" | zoom panel {(zoom_panel.activeSelf ? "shown" : "hidden")} | camera {cam.transform.position} parent {parent}");
    }
}
