/*
 * Drives the example's Game through typed commands and checks three things: the status line that
 * Run returns, the lines printed to the console, and engine state such as Host.objects and
 * GUI.drawn. The constructor redirects the console into a StringWriter and points PlayerPrefs at a
 * fresh temporary file, so Count measures how often a sound, ad or voice line was printed since
 * this test began. Play builds the Game on first use and feeds it commands in order. The look
 * amounts rely on Game's layout of targets, 30 degrees apart and 15 degrees below the view.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each test plays the example's game scene with its typed commands, as a user would.
public class GameTests {
    readonly StringWriter output = new();
    Game game;

    public GameTests() {
        Console.SetOut(output);
        // Setting the path drops the cached values, so each test starts from an empty prefs file
        // that it may fill before its first Play.
        PlayerPrefs.path = Path.GetTempFileName();
    }

    string Play(params string[] commands) {
        // Built on the first Play only; later calls go on in the same scene.
        game ??= new Game();
        string screen = null;
        foreach (var command in commands) screen = game.Run(command);
        return screen;
    }

    // One shot at what the crosshair is on.
    string Shoot() => Play("fire", "release", "wait 0.2");
    /// <summary>
    /// Counts literal occurrences anywhere in the output so far, so a longer line that contains the
    /// text also counts.
    /// </summary>
    int Count(string line) => Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
    /// <summary>
    /// Find skips destroyed and inactive objects, and then this throws NullReferenceException.
    /// </summary>
    float Height(string name) => GameObject.Find(name).transform.localPosition.y;

    [Theory]
    [InlineData(60, "60.0 FPS green")]
    [InlineData(29, "29.0 FPS yellow")]
    [InlineData(11, "11.0 FPS yellow")]
    [InlineData(10, "10.0 FPS red")]
    public void FpsCounterAveragesTheRateAndColoursIt(int rate, string label) {
        // wait 2 at the given rate runs 2 × rate frames of 1/rate s; the label's colour is checked
        // together with the window at 10,10.
        Assert.Contains(label + " at 10,10", Play($"wait 2 {rate}"));
        // DragWindow adds the drag of 5,7, moving the window from 10,10 to 15,17.
        Assert.Contains("at 15,17", Play("drag 5 7"));
        // jump/0 matches no case in Run.
        Assert.StartsWith("unknown or malformed", Play("jump"));
    }

    [Fact]
    public void StartLoadsTheHudAndTurnsSoundOn() {
        Play("wait 0.1");
        Assert.Equal(32, GUI.drawn.Single(d => d.name == "texTargetPointer").rect.width);
        Assert.Equal(34, game.gm.guiSkin.customStyles[0].fontSize);
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Contains("volume 1 | heli audio on", Play("wait 0.1"));
    }

    [Fact]
    public void SoundSettingFalseMutesTheGameAndResume() {
        // Written before the first Play, so the game reads SoundOn=False when it starts.
        File.WriteAllText(PlayerPrefs.path, "SoundOn=False\n");
        Assert.Contains("volume 0 | heli audio off", Play("wait 0.1"));
        Assert.Contains("volume 0 | heli audio off", Play("pause", "resume"));
    }

    [Fact]
    public void HudShowsScoreBestHealthAndCrosshair() {
        File.WriteAllText(PlayerPrefs.path, "bestScore=40\n");
        var screen = Play("wait 0.1");
        Assert.Contains("Score : 0 | Best : 40", screen);
        Assert.Contains("health 291 | crosshair on", screen);
        // After about five more seconds the rocket soldier's first rocket has struck, and the
        // drawn health shrinks from 291 to 262.
        Assert.Contains("health 262", Play("wait 5"));
        Assert.Contains("crosshair off", Play("zoom"));
    }

    [Fact]
    public void FiringUsesTheMagazineThenReloads() {
        Assert.Contains("flash off", Play("fire"));
        Assert.Equal(1, Count("sound: FireSound"));
        Assert.Equal(1, Count("sound: shellSound"));
        Assert.Contains("flash on", Play("wait 0.01"));
        Play("wait 5");
        // Holding fire for five seconds plays 30 shots and one reload.
        Assert.Equal(30, Count("sound: FireSound"));
        Assert.Equal(1, Count("sound: ReloadSound"));
        Play("wait 3");
        Assert.True(Count("sound: FireSound") > 30);
    }

    [Fact]
    public void ReloadLocksOutZoomAndFiringAndTheEmptyGunClicks() {
        Play("fire", "wait 5");
        // Zoom pressed during the reload leaves fov at 40, the unzoomed value seen in
        // ZoomTogglesTheFieldOfView.
        Assert.Contains("fov 40", Play("release", "zoom"));
        Play("fire", "wait 30");
        Assert.Equal(120, Count("sound: FireSound"));
        Assert.Equal(3, Count("sound: ReloadSound"));
        int clicks = Count("sound: playerBurstSound");
        Play("wait 3");
        // The clicks in three seconds depend on frame timing, so a range is accepted.
        Assert.InRange(Count("sound: playerBurstSound") - clicks, 2, 4);
    }

    [Fact]
    public void ShotSoldierDiesScoresOnceAndLeavesABody() {
        // From the starting view this aims at Enemy1, 30 degrees right and 15 down, as Game.Aims
        // prints.
        Play("look 30 -15");
        Assert.Contains("Score : 10", Shoot());
        Assert.Equal(1, Count("sound: hit"));
        // A second shot at the same soldier adds no score and no hit sound; the best score stays 0
        // while the player lives.
        Assert.Contains("Score : 10 | Best : 0", Shoot());
        Assert.Equal(1, Count("sound: hit"));
        Assert.Equal(1, Host.objects.Count(o => o.name == "EnemyBody(Clone)"));
        // After 2.5 s the dead soldier is gone from the scene, leaving 10 targets.
        Assert.Contains("targets 10", Play("wait 2.5"));
        Assert.Null(GameObject.Find("Enemy1"));
    }

    [Fact]
    public void HeliSoldiersDieOnTheFifthHitAcrossBothKinds() {
        // 150 degrees is HeliStandingEnemy; three shots and a fourth still score nothing.
        Play("look 150 -15");
        for (int i = 0; i < 3; i++) Shoot();
        Assert.Contains("Score : 0", Shoot());
        // Turning 30 more reaches HeliSittingEnemy at 180; this fifth hit across both kinds scores
        // 30 and removes the sitting soldier, while the standing one stays.
        Assert.Contains("Score : 30", Play("look 30 0", "fire", "release", "wait 2"));
        Assert.NotNull(GameObject.Find("HeliStandingEnemy"));
        Assert.Null(GameObject.Find("HeliSittingEnemy"));
    }

    [Theory]
    [InlineData(-150, "Metal")]
    [InlineData(-120, "Wood")]
    [InlineData(-90, "Concrete")]
    [InlineData(-60, "Water")]
    public void ShotSurfaceShowsItsEffectAndSound(int yaw, string surface) {
        Play($"look {yaw} -15", "fire");
        Assert.Equal(1, Count($"sound: {surface.ToLower()}Sound"));
        // The effect's copy exists right after the shot and is gone a second later.
        Assert.NotNull(GameObject.Find(surface + "Effect(Clone)"));
        Play("release", "wait 1");
        Assert.Null(GameObject.Find(surface + "Effect(Clone)"));
    }

    [Fact]
    public void UntaggedTargetPrintsNothingAndAMissDoesNothing() {
        // Yaw 0 lies between targets, so this shot misses and prints no Nothing line; turning 30
        // left reaches the untagged Crate, whose hit prints one.
        Play("look 0 -15");
        Shoot();
        Assert.Equal(0, Count("Nothing"));
        Play("look -30 0");
        Shoot();
        Assert.Equal(1, Count("Nothing"));
    }

    [Fact]
    public void ZoomTogglesTheFieldOfView() {
        // Zoom narrows fov to 10, and the second zoom returns it to 40.
        Assert.Contains("fov 10 | zoom on", Play("wait 0.1", "zoom"));
        Assert.Contains("fov 40 | zoom off", Play("zoom"));
    }

    [Fact]
    public void MouseTurnsTheCameraUpAndDownWithinALimit() {
        Play("look -120 -15");
        Shoot();
        Assert.Equal(1, Count("sound: woodSound"));
        // Pitch is clamped: up 200 from -15 stops at 60, then down 75 gives -15, back on the wood
        // target; unclamped it would reach 110 and miss.
        Play("look 0 200", "look 0 -75");
        Shoot();
        Assert.Equal(2, Count("sound: woodSound"));
    }

    [Fact]
    public void CursorIsLockedWhilePlayingAndFreedAtDeath() {
        Assert.Contains("cursor Locked", Play("wait 0.1"));
        // 52 s at 10 frames per second, 520 frames, runs the game until the rockets have killed
        // the player.
        Assert.Contains("cursor None", Play("wait 52 10"));
    }

    [Fact]
    public void PauseStopsFiringAndResumeRestoresTheSound() {
        Assert.Contains("pause on", Play("esc"));
        Play("fire", "release");
        Assert.Equal(0, Count("sound: FireSound"));
        Assert.Contains("pause off | game over off | cursor Locked | volume 1 | heli audio on", Play("resume"));
        // Pause mutes the sound and shows one Unity ad; the next resume restores the sound.
        Assert.Contains("pause on | game over off | cursor Locked | volume 0 | heli audio off", Play("pause"));
        Assert.Equal(1, Count("ad: Unity ad"));
        Assert.Contains("volume 1 | heli audio on", Play("resume"));
    }

    [Fact]
    public void RocketShakesTheViewHurtsAndEndsWhenItsSoldierIsShot() {
        // 5.3 s is just past the first rocket, due fireInterval 5 s after the soldier starts.
        Play("wait 5.3");
        Assert.Equal(1, Count("sound: explosionSound"));
        Assert.Equal(1, Count("sound: playerGotHit"));
        Assert.True(game.gm.explosion.activeSelf);
        // The hit raises Player above its built height of 0.392745; half a second later it is back
        // there exactly.
        Assert.True(Height("Player") > 0.5f);
        Assert.Contains("health 262", Play("wait 0.5"));
        Assert.Equal(0.392745f, Height("Player"));
        // 120 degrees is the RocketSoldier; once it is shot, 20 more seconds bring no second
        // explosion.
        Play("look 120 -15");
        Shoot();
        Play("wait 20");
        Assert.Equal(1, Count("sound: explosionSound"));
    }

    [Fact]
    public void HealthVoiceLinesPlayOnceEach() {
        Play("wait 52 10");
        // Each voice line is matched by its name as printed, spelling included.
        foreach (var line in new[] { "Seventy", "Fity", "Thirtydown", "Nintyblow" })
            Assert.Equal(1, Count(line));
    }

    [Fact]
    public void DeathShowsGameOverAndSavesABeatenBest() {
        Play("look 30 -15");
        Shoot();
        var screen = Play("wait 52 10");
        Assert.Contains("Best : 10 |", screen);
        Assert.Contains("crosshair off", screen);
        Assert.Contains("game over on | cursor None | volume 1 | heli audio off", screen);
        Assert.Equal(1, Count("ad: Unity ad"));
        Assert.Contains("bestScore=10", File.ReadAllText(PlayerPrefs.path));
        Assert.False(game.gm.Player_Gun.activeSelf);
        // At death the camera sinks below its built height of about 0.907, and look input no
        // longer turns it.
        Assert.True(Height("Main Camera") < 0.85f);
        var turn = game.gm.cameraPos.localRotation;
        Play("look 30 0");
        Assert.Equal(turn, game.gm.cameraPos.localRotation);
    }

    [Fact]
    public void DeathKeepsABestThatWasNotBeaten() {
        File.WriteAllText(PlayerPrefs.path, "bestScore=50\n");
        Play("look 30 -15");
        Shoot();
        Assert.Contains("Best : 50", Play("wait 52 10"));
        Assert.Contains("bestScore=50", File.ReadAllText(PlayerPrefs.path));
    }

    [Fact]
    public void ReplayStartsAFreshGameAndMenuLeavesForLevelZero() {
        Play("look 30 -15");
        Shoot();
        Play("zoom");
        // Replay goes through Application.LoadLevel to Game.Load, so the scene is built again:
        // score 0, a fresh FPS label and all 11 targets.
        Assert.Contains("Score : 0 | Best : 0 | 0.0 FPS red at 10,10 | health 291 | crosshair on | fov 40 | zoom off | flash off | pause off | game over off | cursor Locked | volume 1 | heli audio on | targets 11", Play("replay"));
        Assert.Equal(1, Count("sound: buttonClick"));
        Assert.Equal(1, Count("loading..."));
        Assert.Contains("menu (level 0)", Play("menu"));
        // menu loads level 0, and the last lines printed are the loading indicator and an AdMob
        // ad.
        Assert.EndsWith("loading...\nad: AdMob\n", output.ToString().Replace("\r", ""));
    }
}
