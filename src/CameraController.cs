/*
 * Sizes the main orthographic camera to the screen aspect at startup, then runs a fade transition
 * whenever IntroCam, MainMenuCam, EditorCam or HintCam sets a target position. Update fades the
 * Fon2 sprite to opaque, moves the camera to pos while the screen is covered, then fades back out.
 * In the frame the fade-out ends, it may clear the level and reinitialize nodes and connectors.
 * Then, based on ClickOptions.nc, camPos and PlayerPrefs tutorial keys, it may start a tutorial or
 * re-enable the Drop, Drag and ClickOptions components that every entry method disabled. The
 * fields fallOn, FadeAlpha, FadeTimer, clear and camPos carry state between those methods and
 * Update.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[System.Serializable]
public class CameraController : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Longer screen side divided by shorter side, times 3.7, then clamped in Start before being
    /// applied to Camera.main.
    /// </summary>
    public float OrthoSize;
    public float scrH;
    public float scrW;

    public Transform IntroGizmo;
    public Transform MainMenuGizmo;
    public Transform EditorGizmo;
    public Transform HintGizmo;
    public Transform Fon2;
    public Transform HintAlert;
    public Vector3 pos;

    public bool fallOn;
    public bool fallOff;
    public int FadeAlpha;
    public float FadeTimer;
    public bool clear;

    public String camPos;
    public int speed;

    public Transform CompleteAlert;
    public bool show;
    public Transform Dialog;
    public virtual void  Start () {
        speed = 1;
        scrH = Screen.height;
        scrW = Screen.width;
        // On a square screen neither branch runs, so OrthoSize keeps its serialized value before
        // clamping.
        if (scrH > scrW) {
            OrthoSize = scrH / scrW * 3.7F;
        }

        if (scrH < scrW) {
            OrthoSize = scrW / scrH * 3.7F;
        }

        // Values from 6.4 to 6.5 are kept, but anything above 6.5 jumps to 6.7. For example,
        // 1920x1080 gives 1.78 * 3.7 ≈ 6.58, which becomes 6.7. A 4:3 screen gives about 4.93,
        // which becomes 6.4.
        if (OrthoSize < 6.4F) {
            OrthoSize = 6.4F;
        } else if(OrthoSize > 6.5F) {
            OrthoSize = 6.7F;
        }

        Camera.main.orthographicSize = OrthoSize;
        // "null" is a string sentinel meaning no tutorial step has run yet; Update compares camPos
        // by string value.
        camPos = "null";
        // Only the presence of the key matters, not its stored value.
        if (PlayerPrefs.HasKey("ShowDialog")) {
            Dialog.gameObject.SetActive(true);
        }

    }

    public virtual void  Update () {
        // Fade-in phase. With speed 1, FadeTimer gains 1.4 per second, so Lerp reaches 255 after
        // about 0.71 s. The int cast truncates, so 255 is reached only once the timer hits 1.
        if (fallOn && FadeAlpha < 255) {
            FadeTimer += Time.deltaTime * 1.4F * speed;
            FadeAlpha = (int) Mathf.Lerp(0F, 255F, FadeTimer);
            ((SpriteRenderer) Fon2.GetComponent(typeof(SpriteRenderer)) ).color = new Color32(15, 19, 22, (byte) FadeAlpha);
            // The camera moves only when the overlay is fully opaque. FadeTimer is reset because
            // the fade-out block below starts in this same frame.
            if (FadeAlpha >= 255) {
                gameObject.transform.position = pos;
                fallOn = false;
                FadeAlpha = 255;
                FadeTimer = 0;
            }

        }

        // Fade-out phase. It runs whenever no fade-in is active and the overlay is still visible.
        if (!fallOn && FadeAlpha > 0) {
            FadeTimer += Time.deltaTime * 1.4F * speed;
            FadeAlpha = (int) Mathf.Lerp(255F, 0F, FadeTimer);
            ((SpriteRenderer) Fon2.GetComponent(typeof(SpriteRenderer)) ).color = new Color32(15, 19, 22, (byte) FadeAlpha);
            // Everything below runs once per transition, in the frame alpha reaches 0. After that,
            // FadeAlpha > 0 fails until the next fade-in.
            if (FadeAlpha == 0) {
                if (!clear) {
                    HintAlert.gameObject.SetActive(false);
                }

                // clear is set only by MainMenuCam. Nodes received Init before the fade and
                // receive Init2 here.
                if (clear) {
                    GameObject[] nodes = GameObject.FindGameObjectsWithTag("Node");
                    {
                        foreach (GameObject node in nodes) {
                            node.SendMessage("Init2");
                        }
                    }

                    GameObject[] connectors = GameObject.FindGameObjectsWithTag("Connector");
                    {
                        foreach (GameObject con in connectors) {
                            // The connector whose name equals the stored LevelCounter, as text,
                            // gets the highlight color.
                            if (PlayerPrefs.GetInt("LevelCounter").ToString() == con.name) {
                                ((SpriteRenderer) con.GetComponent(typeof(SpriteRenderer)) ).color = new Color32(188, 215, 0, 255);
                            }

                            // UnlockWires is sent once per connector, so it is sent N times for N
                            // connectors and never if there are none.
                            GameObject.Find("wires").SendMessage("UnlockWires");
                        }
                    }

                    ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc = 0;
                    // clear is reset first so this branch runs once per menu trip. nc was zeroed
                    // above, so the nc == 0 check below re-enables the controls.
                    clear = false;
                    Clear();
                    ShowHintPoints();
                }

                // Setting camPos to "2" stops this tutorial from triggering again on later fades
                // until MainMenuCam resets camPos to "null".
                if (((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc == 1 && camPos == "null") {
                    ((AllTutorials) GameObject.Find("AllTutorials").GetComponent(typeof(AllTutorials)) ).MainObjective.gameObject.SetActive(true);
                    camPos = "2";
                }

                if (((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc == 2 && camPos == "null") {
                    ((Tutorial2) GameObject.Find("Tutorial2").GetComponent(typeof(Tutorial2)) ).enabled = true;
                    camPos = "2";
                }

                // This check comes before the "2" to "3" step below. So in the fade where camPos
                // becomes "3", this branch does not fire; it fires on a later fade.
                if (((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc == 3 && camPos == "3") {
                    ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = true;
                    ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = true;
                    ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = true;
                }

                if (((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc == 3 && camPos == "2") {
                    camPos = "3";
                }

                // The Tutor3 key makes this tutorial show once across sessions. Once the key is
                // saved, the controls are simply re-enabled.
                if (((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc == 3 && camPos == "null") {
                    if (!PlayerPrefs.HasKey("Tutor3")) {
                        ((Tutorial3) GameObject.Find("Tutorial3").GetComponent(typeof(Tutorial3)) ).enabled = true;
                        camPos = "2";
                        PlayerPrefs.SetInt("Tutor3", 1);
                        PlayerPrefs.Save();
                    } else {
                        ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = true;
                        ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = true;
                        ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = true;
                    }
                }

                // This runs regardless of camPos. Levels 5 and 32 therefore get their controls
                // re-enabled even in the fade where their tutorials start below.
                if (((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc > 3 || ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc == 0) {
                    ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = true;
                    ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = true;
                    ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = true;
                }

                // Same once-per-install pattern as Tutor3, keyed on Tutor4.
                if (((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc == 5 && camPos == "null") {
                    if (!PlayerPrefs.HasKey("Tutor4")) {
                        ((Tutorial4) GameObject.Find("Tutorial4").GetComponent(typeof(Tutorial4)) ).enabled = true;
                        camPos = "2";
                        PlayerPrefs.SetInt("Tutor4", 1);
                        PlayerPrefs.Save();
                    } else {
                        ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = true;
                        ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = true;
                        ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = true;
                    }
                }

                // Same pattern keyed on Tutor5, but it activates the T5 transform instead of
                // enabling a component.
                if (((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).nc == 32 && camPos == "null") {
                    if (!PlayerPrefs.HasKey("Tutor5")) {
                        ((Tutorial5Panel) GameObject.Find("T5").GetComponent(typeof(Tutorial5Panel)) ).T5.gameObject.SetActive(true);
                        camPos = "2";
                        PlayerPrefs.SetInt("Tutor5", 1);
                        PlayerPrefs.Save();
                    } else {
                        ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = true;
                        ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = true;
                        ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = true;
                    }
                }
            }

        }

    }

    /// <summary>
    /// Unlike the other entry methods, it neither resets speed or camPos nor plays the transition
    /// sound.
    /// </summary>
    public virtual void  IntroCam () {
        pos = IntroGizmo.position;
        fallOn = true;
        FadeTimer = 0;
        ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = false;
        ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = false;
        ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = false;
    }

    /// <summary>
    /// Resets speed and camPos and sets clear. The level teardown therefore happens only after the
    /// screen is covered and faded back out.
    /// </summary>
    public virtual void  MainMenuCam () {
        speed = 1;
        camPos = "null";
        pos = MainMenuGizmo.position;
        fallOn = true;
        FadeTimer = 0;
        ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = false;
        ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = false;
        ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = false;
        clear = true;
        GameObject[] nodes = GameObject.FindGameObjectsWithTag("Node");
        {
            foreach (GameObject node in nodes) {
                node.SendMessage("Init");
            }
        }

        GameObject.Find("Audio").SendMessage("TransitionPlay");
    }

    /// <summary>
    /// Keeps the current speed and camPos, so a tutorial state carries over into the editor view.
    /// </summary>
    public virtual void  EditorCam () {
        pos = EditorGizmo.position;
        fallOn = true;
        FadeTimer = 0;
        ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = false;
        ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = false;
        ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = false;
        GameObject.Find("Audio").SendMessage("TransitionPlay");
    }

    /// <summary>
    /// Resets speed to 1 but keeps camPos. The fade-out's !clear branch hides HintAlert, unless a
    /// MainMenuCam fade is still pending.
    /// </summary>
    public virtual void  HintCam () {
        speed = 1;
        pos = HintGizmo.position;
        fallOn = true;
        FadeTimer = 0;
        ((Drop) ((Component) this).gameObject.GetComponent(typeof(Drop)) ).enabled = false;
        ((Drag) ((Component) this).gameObject.GetComponent(typeof(Drag)) ).enabled = false;
        ((ClickOptions) ((Component) this).gameObject.GetComponent(typeof(ClickOptions)) ).enabled = false;
        GameObject.Find("Audio").SendMessage("TransitionPlay");
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so objects found here still exist for the rest
    /// of the current Update.
    /// </summary>
    public virtual void  Clear () {
        Destroy(GameObject.FindWithTag("Level"));
        GameObject[] toDestroy = GameObject.FindGameObjectsWithTag("Obj");
        {
            foreach (GameObject item in toDestroy) {
                Destroy(item);
            }
        }

        CompleteAlert.gameObject.SetActive(false);
        toDestroy = GameObject.FindGameObjectsWithTag("Unit");
        {
            foreach (GameObject item in toDestroy) {
                Destroy(item);
            }
        }

        toDestroy = GameObject.FindGameObjectsWithTag("Block");
        {
            foreach (GameObject item in toDestroy) {
                // The block named OUTBlock survives a clear; every other Block-tagged object is
                // destroyed.
                if (item.name != "OUTBlock") {
                    Destroy(item);
                }
            }
        }

    }

    /// <summary>
    /// One-shot: show must be set again before HintAlert will reappear on a later clear.
    /// </summary>
    public virtual void  ShowHintPoints () {
        if (show) {
            show = false;
            HintAlert.gameObject.SetActive(true);
        }

    }

    public virtual void  ShowDialog () {
        Dialog.gameObject.SetActive(true);
    }
}
