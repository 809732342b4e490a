/*
 * Exercises the scripts on the scene from Program.BuildScene with xUnit, driving frames through
 * Engine.Frame and inspecting objects in Engine.Objects by name. Each test calls Scene first,
 * which empties the saved integers held in memory, sets the screen and frame time and rebuilds
 * every object, so one test's scene does not leak into the next. The helpers find objects whether
 * active or not, and the input check reads the three scripts that transitions switch off and on.
 */
using UnityEngine;
using System;
using System.Linq;
using Xunit;
using Object = UnityEngine.Object;

// The engine's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, each on example/'s scene, then the branches they rest on.
/// </summary>
public class JobTests
{
    private static void  Scene (int width = 1920, int height = 1080) {
        // This replaces the lazily loaded dictionary, so later reads see an empty store instead of
        // what PlayerPrefs.txt holds; the file itself is left as it is.
        PlayerPrefs.DeleteAll();
        Screen.width = width;
        Screen.height = height;
        Time.deltaTime = 1F / 60F;
        Program.BuildScene();
    }

    private static void  Frames (int count) {
        for (int i = 0; i < count; i++) {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The scene's object of that name, active or not.
    /// </summary>
    private static GameObject Named (string name) {
        // First throws when no object has the name, so a renamed object fails the test at once
        // instead of yielding null.
        return Engine.Objects.First(o => o.name == name);
    }

    private static T Get<T> (string name) where T : Component {
        return Named(name).GetComponent<T>();
    }

    private static bool Active (string name) {
        return Named(name).activeSelf;
    }

    private static bool InputOn () {
        // True only when all three input scripts on the camera are enabled.
        return Get<Drop>("Main Camera").enabled && Get<Drag>("Main Camera").enabled && Get<ClickOptions>("Main Camera").enabled;
    }

    /// <summary>
    /// Sends a camera transition as the game's menus do, then lets the fades run to the arrival.
    /// </summary>
    private static void  Travel (string transition) {
        // GameObject.Find skips inactive objects, so the camera must be active here.
        GameObject.Find("Main Camera").SendMessage(transition);
        // 120 frames are two seconds at the frame time that Scene sets.
        Frames(120);
    }

    [Theory]
    [InlineData(1920, 1080, 6.7F)]
    [InlineData(1024, 768, 6.4F)]
    [InlineData(1080, 1920, 6.7F)]
    [InlineData(1000, 1000, 6.45F)]
    public void CameraFitsTheScreen (int width, int height, float size) {
        Scene(width, height);
        // OrthoSize is overwritten after the build, so the expected sizes start from 6.45, not the
        // scene's 6.4; the square 1000 by 1000 screen expects 6.45 unchanged, and one frame must
        // be enough to apply it.
        Get<CameraController>("Main Camera").OrthoSize = 6.45F;
        Frames(1);
        // Exact float equality, so the computed size must land on the same float as the literal.
        Assert.Equal(size, Camera.main.orthographicSize);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SavedShowDialogOpensTheDialogAtStart (bool saved) {
        Scene();
        if (saved) {
            // Storing ShowDialog as 0 expects the dialog to be active after the first frame; with
            // no key stored it is expected to stay inactive.
            PlayerPrefs.SetInt("ShowDialog", 0);
        }

        Frames(1);
        Assert.Equal(saved, Active("Dialog"));
    }

    [Fact]
    public void TransitionMovesTheCameraWhileFon2IsOpaque () {
        Scene();
        Frames(1);
        // HintAlert is switched on first, so the test can check that the transition switches it
        // off again.
        Named("HintAlert").SetActive(true);
        GameObject.Find("Main Camera").SendMessage("EditorCam");
        // Input must be off as soon as the message is sent, before any frame runs.
        Assert.False(Get<Drop>("Main Camera").enabled || Get<Drag>("Main Camera").enabled || Get<ClickOptions>("Main Camera").enabled);
        int before = 0;
        // Steps one frame at a time until the camera reaches x 20, the EditorGizmo's x; Fon2's
        // alpha may never fall between frames, so the fade only rises until the jump.
        while (Camera.main.transform.position.x != 20F) {
            Color32 fon2 = Get<SpriteRenderer>("Fon2").color;
            Assert.True(fon2.a >= before);
            before = fon2.a;
            Frames(1);
        }

        // The camera jumped on the frame the fade-in reached 255, right after Fon2 showed its last
        // step below that.
        Assert.True(before > 245);
        Frames(60);
        // Sixty frames later Fon2 must be back to its built colour with alpha 0, compared as
        // bytes.
        Assert.Equal(new Color32(15, 19, 22, 0), (Color32) Get<SpriteRenderer>("Fon2").color);
        Assert.False(Active("HintAlert"));
    }

    [Fact]
    public void MainMenuClearsTheLevelAndShowsProgress () {
        Scene();
        PlayerPrefs.SetInt("LevelCounter", 25);
        Frames(1);
        Named("CompleteAlert").SetActive(true);
        Get<CameraController>("Main Camera").show = true;
        Get<ClickOptions>("Main Camera").nc = 7;
        Travel("MainMenuCam");
        // Of the five names, only OUTBlock is expected to remain, even though it shares the Block
        // tag; Level, Obj, Unit and Block must be gone.
        Assert.Equal(new[] { "OUTBlock" }, Engine.Objects.Where(o => new[] { "Level", "Obj", "Unit", "Block", "OUTBlock" }.Contains(o.name)).Select(o => o.name));
        Assert.False(Active("CompleteAlert"));
        // With LevelCounter at 25, connector 25 is expected to take this colour and 24 to stay
        // white, while Wire25 and Wire19B show and Wire31A does not.
        Assert.Equal(new Color32(188, 215, 0, 255), (Color32) Get<SpriteRenderer>("25").color);
        Assert.Equal(new Color32(255, 255, 255, 255), (Color32) Get<SpriteRenderer>("24").color);
        Assert.True(Active("Wire25") && Active("Wire19B"));
        Assert.False(Active("Wire31A"));
        // nc returns to 0, the main-menu value, and the camera must end at the MainMenuGizmo's
        // position.
        Assert.Equal(0, Get<ClickOptions>("Main Camera").nc);
        Assert.True(Active("HintAlert"));
        Assert.True(InputOn());
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
    }

    [Fact]
    public void Level3TutorialStartsOncePerInstall () {
        Scene();
        Frames(1);
        Get<ClickOptions>("Main Camera").nc = 3;
        Travel("EditorCam");
        Assert.True(Get<Tutorial3>("Tutorial3").enabled);
        Assert.True(PlayerPrefs.HasKey("Tutor3"));
        Assert.False(InputOn());
        // The tutorial is disabled by hand, so the second arrival shows whether the camera enables
        // it again once Tutor3 is stored.
        Get<Tutorial3>("Tutorial3").enabled = false;
        Travel("MainMenuCam");
        Get<ClickOptions>("Main Camera").nc = 3;
        Travel("EditorCam");
        Assert.True(InputOn());
        Assert.False(Get<Tutorial3>("Tutorial3").enabled);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(5)]
    [InlineData(32)]
    public void LevelTutorialStartsOnArrival (int nc) {
        Scene();
        Frames(1);
        Get<ClickOptions>("Main Camera").nc = nc;
        Travel("EditorCam");
        bool[] started = { Active("MainObjective"), Get<Tutorial2>("Tutorial2").enabled, Get<Tutorial4>("Tutorial4").enabled, Active("T5Panel") };
        // Each entry is true only for its own level; for nc 5 the expected array is false, false,
        // true, false, which is Tutorial4's slot.
        Assert.Equal(new[] { 1, 2, 5, 32 }.Select(n => n == nc), started);
    }

    [Fact]
    public void ShowDialogOpensTheDialog () {
        Scene();
        Frames(1);
        GameObject.Find("Main Camera").SendMessage("ShowDialog");
        Assert.True(Active("Dialog"));
    }

    [Theory]
    [InlineData(0, "")]
    [InlineData(20, "Wire13 Wire19A Wire19B")]
    [InlineData(48, "Wire13 Wire19A Wire19B Wire25 Wire31A Wire31B Wire35A Wire35B Wire46A Wire46B Wire48A Wire48B")]
    public void WiresUnlockByLevelCounter (int levelCounter, string shown) {
        Scene();
        PlayerPrefs.SetInt("LevelCounter", levelCounter);
        Frames(1);
        GameObject.Find("wires").SendMessage("UnlockWires");
        // Ordinal sorting puts Wire13 before Wire19A, so the expected strings are stable;
        // LevelCounter 0 expects no wire to be active.
        Assert.Equal(shown, string.Join(" ", Engine.Objects.Where(o => o.name.StartsWith("Wire") && o.activeSelf).Select(o => o.name).OrderBy(n => n, StringComparer.Ordinal)));
    }

    [Fact]
    public void InitBarStartsAndFinishesOnlyOnOne () {
        Scene();
        Frames(1);
        Animator animator = Get<Animator>("InitBar");
        Assert.False(animator.GetBool("initIdle"));
        Assert.True(animator.GetBool("initStart"));
        // Any value other than 1 must leave the animator as it is; only 1 switches initStart off
        // and initFinish on.
        GameObject.Find("InitBar").SendMessage("initBarFinish", 2);
        Assert.True(animator.GetBool("initStart") && !animator.GetBool("initFinish"));
        GameObject.Find("InitBar").SendMessage("initBarFinish", 1);
        Assert.True(!animator.GetBool("initStart") && animator.GetBool("initFinish"));
    }

    [Fact]
    public void IconCollidersTurnOffAndOnSkippingAbsentIcons () {
        Scene();
        Frames(1);
        // Destroy removes pusher_icon from Engine.Objects, so the icon array built next holds six
        // colliders, and the messages must cope with one icon being absent.
        Object.Destroy(GameObject.Find("pusher_icon"));
        Collider2D[] icons = Engine.Objects.Where(o => o.name.EndsWith("_icon")).Select(o => o.GetComponent<Collider2D>()).ToArray();
        GameObject.Find("Toolbar").SendMessage("DeActivateColliders", 0);
        Assert.Equal(6, icons.Count(c => !c.enabled));
        GameObject.Find("Toolbar").SendMessage("ActivateColliders", 0);
        Assert.All(icons, c => Assert.True(c.enabled));
    }

    [Fact]
    public void SpinnerTurnsClockwiseByDeltaTimeDegrees () {
        Scene();
        Frames(60);
        // The expected 359 is a turn of minus one degree after sixty frames of one sixtieth of a
        // second, wrapped into 0 to 360 by Transform.Rotate.
        Assert.Equal(359F, Get<rot_inside>("Spinner").transform.rotation.eulerAngles.z, 0.01F);
    }

    [Fact]
    public void SimulationButtonsShowOneActiveAndResetOnDisable () {
        Scene();
        Frames(1);
        string[] buttons = { "step", "play1", "play2", "play3" };
        GameObject.Find("SimulateMenu").SendMessage("Play2Active");
        Assert.Equal(new[] { "stepInactive", "play1Inactive", "play2Active", "play3Inactive" }, buttons.Select(b => Get<SpriteRenderer>(b).sprite.name));
        // Deactivating calls OnDisable on the menu's enabled behaviours, and every button must
        // then show its Inactive sprite.
        GameObject.Find("SimulateMenu").SetActive(false);
        Assert.Equal(buttons.Select(b => b + "Inactive"), buttons.Select(b => Get<SpriteRenderer>(b).sprite.name));
    }

    [Fact]
    public void TextMeshGoesToSortingLayer1 () {
        Scene();
        Frames(1);
        Assert.Equal(1, Get<Renderer>("Label").sortingLayerID);
    }

    [Fact]
    public void HelpTextTypesOneCharacterAFrameAndRestartsWhenReopened () {
        Scene();
        Frames(1);
        GameObject help = Named("Help5");
        help.SetActive(true);
        // Help5 was inactive during the first frame, so its Awake, Start and first Update all run
        // in the first of these four frames; at one character a frame that makes "This".
        Frames(4);
        TextMesh mesh = help.GetComponent<TextMesh>();
        Assert.Equal("This", mesh.text);
        Assert.True(help.GetComponent<Renderer>().sortingLayerID == 1 && help.GetComponent<Renderer>().sortingOrder == 1);
        Frames(100);
        Assert.Equal("This module reverses polarity\nof other specified Modules.", mesh.text);
        help.SetActive(false);
        // Deactivating must clear the text at once through OnDisable, with no frame run.
        Assert.Equal(string.Empty, mesh.text);
        help.SetActive(true);
        Frames(2);
        // Two frames give "Th", so the typing restarts from the first character.
        Assert.Equal("Th", mesh.text);
    }
}
