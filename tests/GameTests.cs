/*
 * Each test starts from reset shared state and drives the game through the example's scenes and
 * commands: a scene load and the frames after it, clicks that call a script method by name, hits,
 * tilt, network state, ad outcomes and store payment. It then checks objects, texts, saved prefs
 * and the active scene. The engine, the prefs file and the store are all static and shared, so the
 * assembly attribute turns off parallel runs and the constructor resets the settings that tests
 * change. Frame counts stand for time at 0.02 s a frame.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game, a feature a test, through the example's scenes, commands and the engine's frames, from clean state.
public class GameTests
{
    public GameTests()
    {
        // Setup also restores the default scene list, which one Finish case replaces.
        Scenes.Setup();
        // Clears saved progress, counters and the tilt setting, both in memory and in the prefs
        // file.
        PlayerPrefs.DeleteAll();
        Input.acceleration = default;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.platform = RuntimePlatform.LinuxPlayer;
        UnityPurchasing.paid = false;
    }

    /// <summary>
    /// LoadScene only queues the scene; the frame applies it and runs Start on the new scripts.
    /// </summary>
    static void Load(string scene) { SceneManager.LoadScene(scene); Run("frames 1"); }
    static void Run(params string[] lines) { foreach (var l in lines) Commands.Run(l); }
    /// <summary>
    /// Unlike GameObject.Find, this also finds inactive objects, so tests can check that something
    /// is hidden.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    static string Text(string name) => Get<Text>(name).text;
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// The hit triggers the crash, and the 1001 frames cover what the crash test shows: by 1000
    /// frames the drone has stopped and the crash menu is up.
    /// </summary>
    static void Crash(string scene) { Load(scene); Run("hit DronePos Wall", "frames 1001"); }
    /// <summary>
    /// With no slow speeds saved, clicking SlowSpeed opens the ad offer instead of restarting.
    /// </summary>
    static void OpenAdOffer() { PlayerPrefs.SetInt("slowSpeed", 0); Crash("1"); Run("click SlowSpeed SlowSpeedVoid", "frames 1"); }

    [Fact]
    public void LevelSelect_OpensLevel1_LocksLevel2()
    {
        Load("Menu");
        Assert.True(Get<MenuScript>("Level1").isOpen);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Get<Image>("Level2").color);
        Run("click Level2 Press", "frames 1");
        Assert.Equal("Menu", Scene);
        Assert.False(Find("DroneWall").activeSelf);
        Run("click Level1 Press");
        Assert.True(Find("DroneWall").activeSelf);
        Run("frames 1");
        Assert.Equal("1", Scene);
    }

    [Theory]
    [InlineData("Level1", "Level2", "Level2a", "2")]
    [InlineData("Level1a", "Level2a", "Level2", "2a")]
    public void LevelSelect_SavedLevelOpensOnlyItsOwnNext(string saved, string open, string locked, string loads)
    {
        // Winning Level1 opens Level2 but not Level2a, and winning Level1a does the reverse, so
        // each branch unlocks only its own next level.
        PlayerPrefs.SetInt(saved, 1);
        Load("Menu");
        Assert.False(Get<MenuScript>(locked).isOpen);
        Run($"click {open} Press", "frames 1");
        Assert.Equal(loads, Scene);
    }

    [Fact]
    public void ProgressReset_KeyE_DeletesSavedData()
    {
        PlayerPrefs.SetInt("Level1", 1);
        Load("Menu");
        Run("key E");
        Assert.False(PlayerPrefs.HasKey("Level1"));
    }

    [Fact]
    public void TiltSetting_StartsAtHalf_CapsAt09_StartsFromSaved()
    {
        Load("Menu");
        // The default is 0.5. Sliding to 0.95 is saved as 0.9, the cap, and turns the handle from
        // green to red; reloading the menu brings back 0.9.
        Assert.Equal("=0.5", Text("TiltText"));
        Assert.Equal(Color.green, Get<Image>("Handle").color);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("TiltSlider"));
        Run("slide TiltSlider 0.95");
        Assert.Equal(0.9f, PlayerPrefs.GetFloat("TiltSlider"));
        Assert.Equal("=0.9", Text("TiltText"));
        Assert.Equal(Color.red, Get<Image>("Handle").color);
        Load("Menu");
        Assert.Equal(0.9f, Get<Slider>("TiltSlider").value);
        Assert.Equal(Color.red, Get<Image>("Handle").color);
    }

    [Fact]
    public void Countdown_RedYellowGreen_ThenDroneStarts_AndLightsGo()
    {
        Load("1");
        // Counting the load's frame at 0.02 s each: at 31 frames (0.62 s) only red is lit; at 56
        // (1.12 s) yellow is lit but the drone still waits; at 81 (1.62 s) green is lit and the
        // drone flies; at 106 (2.12 s) the lights are gone.
        Run("frames 30");
        Assert.Equal(Color.red, Get<Image>("Red").color);
        Assert.Equal(Color.white, Get<Image>("Yellow").color);
        Run("frames 25");
        Assert.NotEqual(Color.white, Get<Image>("Yellow").color);
        Assert.False(Get<DroneScript>("DroneTransform").enabled);
        Run("frames 25");
        Assert.Equal(Color.green, Get<Image>("Green").color);
        Assert.True(Get<DroneScript>("DroneTransform").enabled);
        Run("frames 25");
        Assert.False(Find("Red").activeSelf);
        Assert.False(Get<TrafficLight>("TrafficLight").enabled);
    }

    [Fact]
    public void Flight_FollowsCurve_TiltRollsAndMovesSideways()
    {
        Load("1");
        // After tilting for 300 frames the drone has moved toward +x. Camera pitch and engine
        // pitch follow speed; for example, speed 1 gives 10° and a pitch of 1.15.
        Run("tilt 0.5", "frames 300");
        var drone = Get<DroneScript>("DroneTransform");
        Assert.InRange(drone.speed, 0.4f, 1f);
        var p = drone.transform.position;
        Assert.True(p.x > 0 && p.z > p.x, p.ToString());
        Assert.InRange(drone.transform.localEulerAngles.y, 1f, 90f);
        Assert.Equal(drone.rotationZ, Find("RacingDrone").transform.localEulerAngles.z);
        Assert.True(drone.rotationZ > 0);
        Assert.True(Find("DronePos").transform.position.x > 0);
        Assert.Equal(17 - drone.speed * 7, Find("Camera").transform.localEulerAngles.x, 3);
        Assert.Equal(0.85f + drone.speed * 0.3f, Get<AudioSource>("DroneTransform").pitch, 4);
    }

    [Theory]
    [InlineData("1", "2", null)]
    [InlineData("1a", "2a", null)]
    [InlineData("2a", "1", null)]
    [InlineData("2", "1a", "Menu,1a,2")]
    public void Finish_Wins_SavesLevel_LoadsNext(string scene, string next, string build)
    {
        // With the default list, "1" goes to "2", "1a" goes to "2a", and the last scene, "2a",
        // goes back to build index 1. The shortened list makes "2" the last scene, so it goes to
        // "1a", which is index 1 there.
        if (build != null) SceneManager.scenes = build.Split(',');
        Load(scene);
        Run("hit DroneTransform Finish", "frames 999");
        Assert.Equal("win", Text("News"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level" + scene));
        Assert.Equal(scene, Scene);
        Run("frames 2");
        Assert.Equal(next, Scene);
    }

    [Fact]
    public void Crash_AnyButDot_StopsDrone_ShowsCrashMenu()
    {
        Load("1");
        // A hit from the Dot-tagged object neither crashes the drone nor shows the crash menu. A
        // hit from Wall does both, and the drone then stays put for 1000 frames.
        Run("frames 100", "hit DronePos Dot", "frames 1");
        Assert.Equal("", Text("News"));
        Assert.False(Find("SlowSpeed").activeSelf);
        Run("hit DronePos Wall");
        var at = Find("DroneTransform").transform.position;
        Run("frames 1000");
        Assert.Equal(at, Find("DroneTransform").transform.position);
        Assert.Equal("crash", Text("News"));
        Assert.True(Get<Animator>("Camera").enabled);
        Assert.True(Find("SlowSpeed").activeSelf && Find("SkipLevel").activeSelf);
    }

    [Fact]
    public void TrackActions_FlipRollsOver_CollapseDropsOnlyForDrone()
    {
        Load("1");
        // After 13 frames the drone model has rolled a full 360° and the flip flag is off again.
        // The collapse zone frees the bridge only for the drone's collider, not for a wall's.
        Run("hit FlipZone DronePos", "frames 13");
        Assert.Equal(360, Find("RacingDrone").transform.localEulerAngles.z);
        Assert.False(Get<Crash>("DronePos").flip);
        Run("hit CollapseZone Wall");
        Assert.True(Get<Rigidbody>("Bridge").isKinematic);
        Run("hit CollapseZone DronePos");
        Assert.False(Get<Rigidbody>("Bridge").isKinematic);
    }

    [Fact]
    public void Shield_BreaksOnThirdHit()
    {
        Load("1");
        Run("hit Shield DronePos", "hit Shield DronePos");
        Assert.True(Get<Rigidbody>("Shield").isKinematic);
        Run("hit Shield DronePos");
        Assert.False(Get<Rigidbody>("Shield").isKinematic);
    }

    [Fact]
    public void SlowSpeed_TwoToStart_UsingOneRestartsSlower()
    {
        // A first crash offers two slow speeds. Using one leaves one saved and hides the menu, and
        // 80 frames (1.6 s) later the race time reads 3.6.
        Crash("1");
        Assert.Equal("Slow speed: 2", Text("SlowSpeedText"));
        Run("click SlowSpeed SlowSpeedVoid", "frames 80");
        Assert.Equal(1, PlayerPrefs.GetInt("slowSpeed"));
        Assert.False(Find("SlowSpeed").activeSelf);
        Assert.Equal(3.6f, Get<DroneScript>("DroneTransform").raceTime, 4);
        Assert.Equal(0, PlayerPrefs.GetInt("slowSpeedAttach"));
    }

    [Fact]
    public void SlowSpeed_NoneLeft_ShowsAdOffer()
    {
        OpenAdOffer();
        Assert.True(Find("AdOffer").activeSelf);
        Assert.Equal("Watch video to get 2 \"slow speed\"", Text("AdText"));
        Assert.True(Find("SlowSpeed").activeSelf);
    }

    [Theory]
    [InlineData("Finished", 2)]
    [InlineData("Skipped", 0)]
    [InlineData("Failed", 0)]
    public void RewardedAd_OnlyFinishedGivesTwo_EachHidesOffer(string result, int slowSpeeds)
    {
        OpenAdOffer();
        // The ad command sets how the next video ends before ShowAd plays it; only Finished adds
        // two slow speeds, and the offer hides in every case.
        Run("ad " + result, "click AdOffer ShowAd");
        Assert.False(Find("AdOffer").activeSelf);
        Assert.Equal(slowSpeeds, PlayerPrefs.GetInt("slowSpeed"));
        Assert.Equal("Slow speed: " + slowSpeeds, Text("SlowSpeedText"));
    }

    [Fact]
    public void RewardedAd_Offline_ShowsCheckInternetFor2Seconds()
    {
        OpenAdOffer();
        // Offline, the CheckInternet notice is still up after 90 frames (1.8 s) and gone after 110
        // (2.2 s), which brackets two seconds; no slow speed is granted.
        Run("online no", "click AdOffer ShowAd");
        Assert.False(Find("AdOffer").activeSelf);
        Run("frames 90");
        Assert.True(Find("CheckInternet").activeSelf);
        Run("frames 20");
        Assert.False(Find("CheckInternet").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("slowSpeed"));
    }

    [Theory]
    [InlineData(6, true, false)]
    [InlineData(7, true, true)]
    [InlineData(7, false, false)]
    public void LaunchAd_EveryEighthLaunch_WhenOnline(int launches, bool online, bool shown)
    {
        // ShowAd counts launches: 6 becomes 7 with no ad. A count of 7 resets to 0, and the ad is
        // shown, leaving the AdShowed key, only when online.
        PlayerPrefs.SetInt("ShowAd", launches);
        Run("online " + (online ? "yes" : "no"));
        Load("Menu");
        Assert.Equal(launches == 7 ? 0 : launches + 1, PlayerPrefs.GetInt("ShowAd"));
        Assert.Equal(shown, PlayerPrefs.HasKey("AdShowed"));
    }

    [Fact]
    public void SkipLevel_StoreAnswersUnpaid_HiddenOnceWon()
    {
        Crash("1");
        Assert.True(Find("SkipLevel").activeSelf);
        // The store declines unless UnityPurchasing.paid is set, so nothing is saved and the scene
        // stays "1". Once Level1 is saved, a crash no longer offers the skip.
        Run("click SkipLevel BuyNonConsumable", "frames 1");
        Assert.False(PlayerPrefs.HasKey("Level1"));
        Assert.Equal("1", Scene);
        PlayerPrefs.SetInt("Level1", 1);
        Crash("1");
        Assert.False(Find("SkipLevel").activeSelf);
    }

    [Theory]
    [InlineData("1", "2")]
    [InlineData("1a", "2a")]
    public void SkipLevel_Paid_SavesLevel_LoadsNext(string scene, string next)
    {
        Crash(scene);
        UnityPurchasing.paid = true;
        Run("click SkipLevel BuyNonConsumable", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Level" + scene));
        Assert.Equal(next, Scene);
    }

    [Theory]
    [InlineData(RuntimePlatform.LinuxPlayer, "RestorePurchases FAIL. Not supported")]
    [InlineData(RuntimePlatform.IPhonePlayer, "RestorePurchases continuing: True")]
    public void SkipLevel_RestoreOnlyOnApple(RuntimePlatform platform, string said)
    {
        Crash("1");
        Application.platform = platform;
        var output = new StringWriter();
        // Console output is captured so the restore message can be read, and it is put back in
        // finally so that a failing click still leaves later tests printing normally.
        var console = Console.Out;
        Console.SetOut(output);
        try { Run("click SkipLevel RestorePurchases"); }
        finally { Console.SetOut(console); }
        Assert.Contains(said, output.ToString());
    }

    [Fact]
    public void LevelLabel_ShowsLevelNumber()
    {
        Load("2a");
        Assert.Equal("Level: 2", Text("LevelText"));
    }

    [Fact]
    public void FollowCurve_StandsAtItsPointOfCurve()
    {
        Load("1");
        Assert.Equal(new Vector3(15, 0, 40), Find("Gate").transform.position);
    }

    [Fact]
    public void TestString_ShowsChosenPart()
    {
        Load("Menu");
        Assert.Equal("234", Get<TestString>("TestString").outPut);
    }
}
