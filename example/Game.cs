// The host's part: builds the game scene (level 1) in code as the scene would hold it, runs the frames,
// turns typed commands into input and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Game {
    /// <summary>
    /// gm is null while level 0 is loaded, and Screen and every button command in Run test for
    /// that.
    /// </summary>
    public GameManager gm;
    Camera view;

    public Game() {
        // Scripts that call Application.LoadLevel reach Load here, so replay and menu rebuild or
        // empty the scene through the same path as the first build.
        Application.loadLevel = Load;
        Load(1);
    }

    // Level 1 is the game scene; level 0, the menu, is not part of these scripts and stays empty.
    public void Load(int level) {
        Host.Clear();
        // Cleared before building, so at level 0 Screen reports the menu and the button commands
        // in Run do nothing.
        gm = null;
        if (level == 1) Build();
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true) {
        var o = new GameObject(name);
        // A null parent leaves the object at the root, where the position is in world space;
        // otherwise it is relative to the parent.
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    static Animation Clip(Animation animation, string name, float length) {
        animation.AddClip(new AnimationClip { name = name, length = length }, name);
        return animation;
    }

    void Build() {
        var player = Obj("Player", null, 0, 0.392745f, 0);
        var camera = Obj("Main Camera", player, 0, 0.9070835f, 0);
        camera.tag = "MainCamera";
        view = camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<CharacterController>();
        gm = camera.AddComponent<GameManager>();
        gm.rotationScript = camera.AddComponent<CameraRotation>();
        gm.Script = camera.AddComponent<MouseLock>();
        gm.cameraPos = camera.transform;
        Obj("heliInterier", player, -0.0170173f, 1.294332f, -0.1130926f);
        gm.Player_Gun = Obj("Player_Gun", camera, 0.3f, -0.3f, 0.5f);
        gm.GunMachine = Obj("GunMachine", gm.Player_Gun);
        // Clip returns its Animation, so the nested calls give the gun two clips: Fire of 0.1 s
        // and Reload of 2 s.
        Clip(Clip(gm.GunMachine.AddComponent<Animation>(), "Fire", 0.1f), "Reload", 2f);
        gm.muzzleFlash = Obj("MuzzleFlash", gm.GunMachine, 0, 0, 0.6f).AddComponent<Renderer>();
        gm.currentScoreText = Obj("ScoreText").AddComponent<Text>();
        gm.bestScoreText = Obj("BestText").AddComponent<Text>();
        gm.pauseObj = Obj("PauseDialog", active: false);
        gm.gameOver = Obj("GameOverPanel", active: false);
        gm.zoomImage = Obj("ZoomImage", active: false);
        gm.heliAudio = Obj("HeliAudio");
        gm.explosion = Obj("Explosion", player, 0, 0, 3, false);
        gm.explosion.AddComponent<ParticleSystem>();
        gm.prefebFireEffect = Obj("FireEffect");
        gm.metalEffect = Obj("MetalEffect");
        gm.woodEffect = Obj("WoodEffect");
        gm.concreteEffect = Obj("ConcreteEffect");
        gm.waterEffect = Obj("WaterEffect");
        gm.enemyModel = Obj("EnemyBody");
        gm.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };
        // Reflection fills each public AudioClip field of GameManager with a clip named after the
        // field, so each sound prints as "sound: " plus the field name, which the tests count;
        // each public GUIStyle field gets an empty style.
        foreach (var f in typeof(GameManager).GetFields()) {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(gm, new AudioClip { name = f.Name });
            if (f.FieldType == typeof(GUIStyle)) f.SetValue(gm, new GUIStyle());
        }
        Obj("FPS").AddComponent<FPS>();

        // Targets around the helicopter, 30 degrees apart, 20 away and below the camera.
        string[] tags = { "Enemy1", "Enemy2", "Enemy3", "TopEnemy", "HeliStandingEnemy", "HeliSittingEnemy", "Metal", "Wood", "Concrete", "Water", "Untagged" };
        // Only the first six targets get a dying clip, one name each by index; the surfaces and
        // the crate get no Animation.
        string[] dying = { "Daying_on_belt", "Daying_squat", "MRG_Daying_squat", "Daying_on_back", "Daying_on_belt", "Daying_squat" };
        for (int i = 0; i < tags.Length; i++) {
            // Target i sits at (i+1)·30 degrees of yaw from +z: i = 0 gives 30 degrees, x = 20·sin
            // 30° = 10, z ≈ 17.3; i = 10 gives 330, the same as -30. At y = -4 against the
            // camera's world height of about 1.30, each lies about 15 degrees below level.
            float angle = (i + 1) * MathF.PI / 6;
            // Named by tag so GameObject.Find works by tag name, except index 3 (RocketSoldier,
            // tagged TopEnemy) and index 10 (Crate, tagged Untagged).
            var target = Obj(i == 3 ? "RocketSoldier" : i == 10 ? "Crate" : tags[i], null, 20 * MathF.Sin(angle), -4, 20 * MathF.Cos(angle));
            target.tag = tags[i];
            target.AddComponent<Collider>().radius = 1;
            if (i < dying.Length) Clip(target.AddComponent<Animation>(), dying[i], 1);
        }
        // Find needs the object active, which it is here; only this target gets the rocket AI.
        var rocketSoldier = GameObject.Find("RocketSoldier").AddComponent<RocketSoldierAI>();
        rocketSoldier.gameManager = gm;
    }

    static string On(bool on) => on ? "on" : "off";
    /// <summary>
    /// Exact equality with the four engine colours; any other colour prints as white.
    /// </summary>
    static string Name(Color c) => c.Equals(Color.red) ? "red" : c.Equals(Color.yellow) ? "yellow" : c.Equals(Color.green) ? "green" : "white";
    /// <summary>
    /// Every object with a Collider counts; destroyed objects leave Host.objects, so the count
    /// falls as dead targets are removed.
    /// </summary>
    static GameObject[] Targets() => Host.objects.Where(o => o.GetComponent<Collider>() != null).ToArray();

    // Where each target lies from the crosshair, in look units (degrees across, then up).
    public string Aims() => string.Join("\n", Targets().Select(t => {
        var d = t.transform.position - view.transform.position;
        // Yaw is atan2(x, z), degrees clockwise from +z toward +x; pitch is the angle above level.
        // For Enemy1 this prints look 30 -15, the amounts a look command needs from the starting
        // view, since CameraRotation adds each look to its angles.
        return $"{t.name} ({t.tag}): look {MathF.Atan2(d.x, d.z) * 180 / MathF.PI:0} {MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI:0}";
    }));

    public string Screen() {
        if (gm == null) return $"t {Time.time:0.00} | menu (level 0)";
        // Health is the width of the clockFG texture drawn in the last OnGUI pass; if it was not
        // drawn, FirstOrDefault yields a default entry and 0 is printed.
        return $"t {Time.time:0.00} | {gm.currentScoreText.text} | {gm.bestScoreText.text} | {GUI.label} {Name(GUI.labelColor)} at {GUI.window.x:0},{GUI.window.y:0}"
            + $" | health {GUI.drawn.FirstOrDefault(d => d.name == "clockFG").rect.width:0} | crosshair {On(GUI.drawn.Any(d => d.name == "texTargetPointer"))}"
            + $" | fov {view.fieldOfView:0} | zoom {On(gm.zoomImage.activeSelf)} | flash {On(gm.muzzleFlash.enabled)} | pause {On(gm.pauseObj.activeSelf)}"
            + $" | game over {On(gm.gameOver.activeSelf)} | cursor {Cursor.lockState} | volume {AudioListener.volume:0} | heli audio {On(gm.heliAudio.activeSelf)} | targets {Targets().Length}";
    }

    // Runs one typed command, then one frame (wait runs its own), and tells what the screen shows.
    public string Run(string line) {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every word after the first must parse as an invariant-culture float; any other word
        // becomes NaN and the line is rejected below.
        var n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : float.NaN).ToArray();
        int frames = 1;
        float rate = 60;
        if (n.Any(float.IsNaN)) return "malformed command: " + line;
        // The case key is the command plus its number count, so "wait 2 29" selects wait/2 and a
        // wrong count falls to default.
        switch (words.FirstOrDefault() + "/" + n.Length) {
            // frames = round(seconds × rate): wait 2 29 runs 58 frames of 1/29 s, wait 0.01 runs
            // round(0.6) = 1, and a result of 0 or less runs no frame.
            case "wait/1": case "wait/2": rate = n.Length > 1 ? n[1] : 60; frames = (int)MathF.Round(n[0] * rate); break;
            // At level 0 gm is null, so the buttons do nothing there, but a frame still runs.
            case "fire/0": gm?.firedownBtnScript(); break;
            case "release/0": gm?.fireUpBtnScript(); break;
            case "zoom/0": gm?.zoomBtnScript(); break;
            case "pause/0": gm?.pauseBtnScript(); break;
            case "resume/0": gm?.resumeBtnScript(); break;
            case "replay/0": gm?.rePlayBtnScript(); break;
            case "menu/0": gm?.menuBtnScript(); break;
            // Input values last one frame: Host.Frame resets keyDown and mouse at its end, and
            // DragWindow clears drag once it is used.
            case "esc/0": Input.keyDown = KeyCode.Escape; break;
            case "look/2": Input.mouse = new Vector2(n[0], n[1]); break;
            case "drag/2": GUI.drag = new Vector2(n[0], n[1]); break;
            default: return "unknown or malformed command: " + line;
        }
        for (int i = 0; i < frames; i++) Host.Frame(1 / rate);
        return Screen();
    }

    static void Main() {
        var game = new Game();
        Console.WriteLine(game.Aims());
        // Reading stops at end of input or at a line that trims to quit.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";) Console.WriteLine(game.Run(line));
        // Quit saves the player prefs to their file.
        Application.Quit();
    }
}
