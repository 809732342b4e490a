/*
 * Builds a scene of GameObjects in code, runs one frame, then reads commands from standard input
 * until it ends, printing after each non-blank line only the object states that differ from what
 * it last printed. Main sets the screen size and frame time before BuildScene, so scripts see
 * those values on their first frame. Command either advances a number of frames or acts on one
 * named object. Print compares each object's State text against the shown dictionary, which Main
 * keeps for the whole run, so the first Print lists every object and later ones list only changes
 * and removals.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Object = UnityEngine.Object;
/// <summary>
/// Plays Unity's part: builds the scene that the scripts expect, runs its frames and takes typed
/// commands, as the game's other scripts and the Inspector would give them.
/// </summary>
public static class Program
{
    public static void  Main (string[] args) {
        // Both sizes come from the arguments only when exactly two are given; any other count
        // falls back to 1280 by 720, and a non-numeric argument makes int.Parse throw before the
        // scene exists.
        Screen.width = args.Length == 2 ? int.Parse(args[0]) : 1280;
        Screen.height = args.Length == 2 ? int.Parse(args[1]) : 720;
        // Fixed at one sixtieth of a second, so each Engine.Frame counts as one frame at sixty
        // frames a second.
        Time.deltaTime = 1F / 60F;
        BuildScene();
        // Awake and Start run on the scripts of active objects before anything is printed, so the
        // first listing already shows the state after start-up.
        Engine.Frame();
        // Maps each object to the State text last printed for it; it starts empty, so the first
        // Print writes a line for every object.
        Dictionary<GameObject, string> shown = new Dictionary<GameObject, string>();
        Print(shown);
        string line;
        while ((line = Console.ReadLine()) != null) {
            if (line.Trim() != string.Empty) {
                // Trimming and dropping empty entries lets words be separated by runs of spaces;
                // blank lines are skipped and print nothing.
                Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
                Print(shown);
            }
        }
    }

    /// <summary>
    /// Empties the scene and builds, in code, the one that Unity would load from the scene file.
    /// </summary>
    public static void  BuildScene () {
        // Clearing first lets BuildScene be called again on the one static list without objects
        // from an earlier scene remaining.
        Engine.Objects.Clear();
        // Active and tagged MainCamera, so Camera.main and GameObject.Find reach it; the three
        // input scripts share this object with the controller.
        GameObject cam = Make("Main Camera", "MainCamera", true, 0, 0, -10);
        cam.AddComponent<Camera>();
        CameraController controller = cam.AddComponent<CameraController>();
        cam.AddComponent<ClickOptions>();
        cam.AddComponent<Drop>();
        cam.AddComponent<Drag>();
        // Each gizmo is a Transform handed to the controller; they differ only in x and y, and the
        // editor's x of 20 is the position the transition test waits for the camera to reach.
        controller.IntroGizmo = Make("IntroGizmo", "Untagged", true, 0, 20, -10).transform;
        controller.MainMenuGizmo = Make("MainMenuGizmo", "Untagged", true, 0, 0, -10).transform;
        controller.EditorGizmo = Make("EditorGizmo", "Untagged", true, 20, 0, -10).transform;
        controller.HintGizmo = Make("HintGizmo", "Untagged", true, 40, 0, -10).transform;
        GameObject fon2 = Make("Fon2", "Untagged", true, 0, 0, -5);
        // Alpha 0 leaves the overlay transparent; the Color32 converts implicitly to the Color
        // field, and the tests compare against these exact bytes after a transition.
        fon2.AddComponent<SpriteRenderer>().color = new Color32(15, 19, 22, 0);
        controller.Fon2 = fon2.transform;
        // These three start inactive, so GameObject.Find and FindWithTag skip them and only the
        // controller's fields reach them.
        controller.HintAlert = Make("HintAlert", "Untagged", false, 0, 0, 0).transform;
        controller.CompleteAlert = Make("CompleteAlert", "Untagged", false, 0, 0, 0).transform;
        controller.Dialog = Make("Dialog", "Untagged", false, 0, 0, 0).transform;
        controller.OrthoSize = 6.4F;
        Make("Audio", "Untagged", true, 0, 0, 0);
        // Each public instance field declared on wires gets a new inactive object named after the
        // field, so wire object names follow the field names, and each field must accept a
        // Transform for SetValue to succeed.
        wires wires = Make("wires", "Untagged", true, 0, 0, 0).AddComponent<wires>();
        foreach (FieldInfo field in typeof(wires).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
            field.SetValue(wires, Make(field.Name, "Untagged", false, 0, 0, 0).transform);
        }

        // Fifty connectors named 1 to 50, at x equal to their number and y -5, each with a
        // SpriteRenderer that starts white; they are looked up by number, e.g. "25".
        for (int i = 1; i <= 50; i++) {
            Make(i.ToString(), "Connector", true, i, -5, 0).AddComponent<SpriteRenderer>();
        }

        Make("AllTutorials", "Untagged", true, 0, 0, 0).AddComponent<AllTutorials>().MainObjective = Make("MainObjective", "Untagged", false, 0, 0, 0).transform;
        // The tutorial scripts start disabled, so Engine.Frame calls neither their Start nor their
        // Update until something enables them; Awake still runs because their objects are active.
        Make("Tutorial2", "Untagged", true, 0, 0, 0).AddComponent<Tutorial2>().enabled = false;
        Make("Tutorial3", "Untagged", true, 0, 0, 0).AddComponent<Tutorial3>().enabled = false;
        Make("Tutorial4", "Untagged", true, 0, 0, 0).AddComponent<Tutorial4>().enabled = false;
        Make("T5", "Untagged", true, 0, 0, 0).AddComponent<Tutorial5Panel>().T5 = Make("T5Panel", "Untagged", false, 0, 0, 0).transform;
        // One object for each of these tags; OUTBlock shares the Block tag with Block, and the
        // main-menu test expects only OUTBlock to survive a return to the menu.
        Make("Level", "Level", true, 0, 0, 0);
        Make("Obj", "Obj", true, 0, 0, 0);
        Make("Unit", "Unit", true, 0, 0, 0);
        Make("Block", "Block", true, 0, 0, 0);
        Make("OUTBlock", "Block", true, 0, 0, 0);
        foreach (string icon in new[] { "pusher_icon", "rotator_icon", "mover_icon", "spiner_icon", "rp_icon", "switcher_icon", "swapper_icon" }) {
            // Every icon gets an enabled Collider2D, and the names all end in _icon, which is what
            // the toolbar test selects on.
            Make(icon, "Untagged", true, 0, 5, 0).AddComponent<Collider2D>();
        }

        Make("Toolbar", "Untagged", true, 0, 5, 0).AddComponent<objIconsCollider>();
        simulateMenu menu = Make("SimulateMenu", "Untagged", true, 0, -4, 0).AddComponent<simulateMenu>();
        foreach (FieldInfo field in typeof(simulateMenu).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
            // Sprite fields get a named Sprite with no object behind it; every other field gets a
            // new active object with a SpriteRenderer, named after the field, so the tests can
            // read each button's sprite name.
            if (field.FieldType == typeof(Sprite)) {
                field.SetValue(menu, new Sprite { name = field.Name });
            } else {
                GameObject button = Make(field.Name, "Untagged", true, 0, -4, 0);
                button.AddComponent<SpriteRenderer>();
                field.SetValue(menu, button.transform);
            }
        }

        GameObject bar = Make("InitBar", "Untagged", true, 0, 0, 0);
        // initIdle is set before any frame; the init bar test expects it to be cleared and
        // initStart to be set once the first frame has run.
        bar.AddComponent<Animator>().SetBool("initIdle", true);
        bar.AddComponent<initBar>().TextWriter = Make("TextWriter", "Untagged", true, 0, 0, 0).transform;
        Make("Spinner", "Untagged", true, 0, 0, 0).AddComponent<rot_inside>();
        GameObject label = Make("Label", "Untagged", true, 0, 0, 0);
        label.AddComponent<TextMesh>();
        // TextMesh and Renderer are separate components here, so GetComponent<Renderer>() on this
        // object finds this one.
        label.AddComponent<Renderer>();
        label.AddComponent<textMeshOrder>();
        for (int i = 1; i <= 7; i++) {
            GameObject help = Make("Help" + i, "Untagged", false, 0, 0, 0);
            help.AddComponent<TextMesh>();
            help.AddComponent<Renderer>();
            // Help1 to Help7 start inactive, and each txtPushPull gets its own infoCount from 1 to
            // 7.
            help.AddComponent<txtPushPull>().infoCount = i;
        }
    }

    /// <summary>
    /// The GameObject constructor already adds the object to Engine.Objects and gives it a
    /// Transform; deactivating it here calls no OnDisable, because no behaviour has been added yet.
    /// </summary>
    private static GameObject Make (string name, string tag, bool active, float x, float y, float z) {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.SetActive(active);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// N, OBJECT METHOD [INT], OBJECT COMPONENT.FIELD VALUE or OBJECT SetActive 0|1.
    /// </summary>
    private static void  Command (string[] words) {
        // A lone integer advances that many frames; zero or a negative count runs none, but Main
        // still calls Print.
        if (words.Length == 1 && int.TryParse(words[0], out int frames)) {
            for (int i = 0; i < frames; i++) {
                Engine.Frame();
            }

            return;
        }

        // The longest run of leading words that names an object is the object; names may hold spaces.
        for (int n = words.Length - 1; n > 0; n--) {
            // n runs from words.Length-1 down to 1, so at least one word is always left for the
            // verb; for "Main Camera EditorCam", n = 2 matches "Main Camera" and EditorCam becomes
            // the verb. Inactive objects match too, and the first object with the name wins.
            GameObject o = Engine.Objects.Find(g => g.name == string.Join(" ", words.Take(n)));
            if (o == null) {
                continue;
            }

            string verb = words[n];
            // Only the word after the verb is used; any further words are ignored.
            string value = words.Length > n + 1 ? words[n + 1] : null;
            if (verb == "SetActive") {
                // Any value other than 1, including none at all, deactivates the object.
                o.SetActive(value == "1");
            } else if (verb.Contains('.')) {
                string[] parts = verb.Split('.', 2);
                // The component is matched by its exact type name, not a base type, and the first
                // match wins; "CameraController.OrthoSize 6.4" parses 6.4 with the invariant
                // culture into the float field.
                Component c = o.GetComponents(typeof(Component)).FirstOrDefault(k => k.GetType().Name == parts[0]);
                FieldInfo field = c == null ? null : c.GetType().GetField(parts[1]);
                if (field == null) {
                    Console.WriteLine("no component field " + verb + " on " + o.name);
                } else {
                    // With no value, null is passed to ChangeType, which throws for value-type
                    // fields.
                    field.SetValue(c, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                }
            } else if (value == null) {
                o.SendMessage(verb);
            } else {
                // A value is parsed as an int, so only integer arguments can be sent, and a
                // non-numeric one throws.
                o.SendMessage(verb, int.Parse(value));
            }

            return;
        }

        // Reached when no prefix names an object, including a single word that is not a number.
        Console.WriteLine("no object " + string.Join(" ", words));
    }

    /// <summary>
    /// Prints a line for each object whose state changed since the last call, and one for each
    /// object gone.
    /// </summary>
    private static void  Print (Dictionary<GameObject, string> shown) {
        // ToList copies the vanished objects first, because removing from shown while enumerating
        // its keys would throw; matching is by reference, so a new object with a destroyed one's
        // name counts as new.
        foreach (GameObject o in shown.Keys.Except(Engine.Objects).ToList()) {
            Console.WriteLine(o.name + " destroyed");
            shown.Remove(o);
        }

        foreach (GameObject o in Engine.Objects) {
            string state = State(o);
            // Only new objects and changed text print; a state that changes and changes back
            // between two calls prints nothing.
            if (!shown.TryGetValue(o, out string old) || old != state) {
                Console.WriteLine(state);
                shown[o] = state;
            }
        }
    }

    private static string State (GameObject o) {
        Vector3 p = o.transform.position;
        float turn = o.transform.rotation.eulerAngles.z;
        // For an inactive object at the origin with no turn this gives "Help1 inactive (0, 0, 0)";
        // the z turn appears only when nonzero.
        List<string> parts = new List<string> { o.name + (o.activeSelf ? " (" : " inactive (") + F(p.x) + ", " + F(p.y) + ", " + F(p.z) + ")" + (turn != 0 ? " z " + F(turn) : "") };
        foreach (Component c in o.GetComponents(typeof(Component))) {
            // Case order matters: SpriteRenderer must come before Renderer, and Camera and
            // Animator before Behaviour, or the broader case would catch them; a Transform matches
            // no case and adds nothing.
            switch (c) {
                case Camera camera:
                    parts.Add("Camera " + F(camera.orthographicSize));
                    break;
                case SpriteRenderer sprite:
                    Color32 color = sprite.color;
                    // The Color field is converted to Color32, so the components print as bytes
                    // from 0 to 255.
                    parts.Add("SpriteRenderer (" + color.r + ", " + color.g + ", " + color.b + ", " + color.a + ")" + (sprite.sprite == null ? "" : " " + sprite.sprite.name));
                    break;
                case Renderer renderer:
                    parts.Add("Renderer layer " + renderer.sortingLayerID + " order " + renderer.sortingOrder);
                    break;
                case TextMesh mesh:
                    parts.Add("TextMesh \"" + (mesh.text ?? "").Replace("\n", "\\n") + "\"");
                    break;
                case Animator animator:
                    // Only the three flags the scene uses are checked, and only those that are
                    // true are listed.
                    parts.Add("Animator " + string.Join(" ", new[] { "initIdle", "initStart", "initFinish" }.Where(animator.GetBool)));
                    break;
                case Behaviour behaviour:
                    parts.Add(c.GetType().Name + (behaviour.enabled ? " on" : " off"));
                    break;
            }
        }

        return string.Join("; ", parts);
    }

    private static string F (float v) {
        // "0.##" rounds to at most two decimals and drops trailing zeros, always with a dot: 6.4
        // prints "6.4" and 1/3 prints "0.33".
        return v.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
