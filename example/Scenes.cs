// The build's scenes: each scene's objects, named and wired as the engine's inspector would, built when it loads.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds a scene's objects whenever the scene manager reports a load. The menu gets four level
/// buttons, the tilt slider, the ads object and a string test, and every other scene name gets the
/// same level layout. Each object is made with a name, a tag and an active flag, and then its
/// components are added and their fields pointed at one another. Several objects start inactive:
/// the drone wall, the crash menu's parts, the ad offer and the internet notice.
/// </summary>
public static class Scenes
{
    public static void Setup()
    {
        SceneManager.scenes = new[] { "Menu", "1", "2", "1a", "2a" };
        // Removing before adding keeps Build registered only once when Setup runs again, as every
        // test does; a second registration would build each scene's objects twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
    }

    static void Build(Scene scene)
    {
        Console.WriteLine("scene: " + scene.name);
        // Any name other than Menu gets the level layout, so all four levels share one track.
        if (scene.name == "Menu") Menu();
        else Level();
    }

    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        // The GameObject constructor already registers the object with the engine, so every object
        // made here belongs to the scene being built.
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        return o;
    }

    static void Menu()
    {
        var wall = Make("DroneWall", false);
        // Each button pairs a level number with the isA flag. All four start grey and share the
        // one inactive DroneWall.
        foreach (var (name, level, isA) in new[] { ("Level1", 1, false), ("Level2", 2, false), ("Level1a", 1, true), ("Level2a", 2, true) })
        {
            var button = Make(name);
            button.AddComponent<Image>();
            var menu = button.AddComponent<MenuScript>();
            menu.Level = level;
            menu.isA = isA;
            menu.color = new Color(0.5f, 0.5f, 0.5f);
            menu.DroneWall = wall;
        }
        var slider = Make("TiltSlider").AddComponent<Slider>();
        var shower = slider.gameObject.AddComponent<TiltShower>();
        var tilt = slider.gameObject.AddComponent<TiltSlider>();
        shower.textSlider = Make("TiltText").AddComponent<Text>();
        // Both listeners ignore the value passed to them and run in the order they were added,
        // TiltShower first. The slider calls them only when its clamped value actually changes.
        slider.onValueChanged.AddListener(v => shower.ValueChanged());
        slider.onValueChanged.AddListener(v => tilt.ValueChanged());
        Make("Handle").AddComponent<Image>();
        Make("Ads").AddComponent<UnityAdsExample>();
        var test = Make("TestString").AddComponent<TestString>();
        test.firstInt = 1;
        test.nextInt = 3;
    }

    static void Level()
    {
        var start = Make("Start").AddComponent<BezierPoint>();
        // Start sits at the origin with its outgoing handle 20 ahead on z. With Finish at (30, 0,
        // 80) and its incoming handle 20 back, the curve's control points are (0,0,0), (0,0,20),
        // (30,0,60) and (30,0,80).
        start.handle2 = new Vector3(0, 0, 20);
        var finish = Make("Finish", true, "Dot").AddComponent<BezierPoint>();
        finish.transform.position = new Vector3(30, 0, 80);
        finish.handle1 = new Vector3(0, 0, -20);
        finish.gameObject.AddComponent<Collider>();
        Make("BezierCurve").AddComponent<BezierCurve>().points = new[] { start, finish };

        var camera = Make("Camera").AddComponent<Animator>();
        // The camera's Animator and the drone's script both start disabled; the tests expect the
        // countdown to enable the drone and a crash to enable the animator.
        camera.enabled = false;
        var slowSpeed = Make("SlowSpeed", false).AddComponent<SlowSpeed>();
        slowSpeed.texxt = Make("SlowSpeedText").AddComponent<Text>();
        var adOffer = Make("AdOffer", false);
        slowSpeed.turnOff = new[] { adOffer };
        var ads = adOffer.AddComponent<Ads>();
        ads.textForWaiting = Make("AdText").AddComponent<Text>();
        ads.setFalse = new[] { adOffer };
        ads.checkInternet = Make("CheckInternet", false);
        ads.checkInternet.AddComponent<ICL>();
        ads.SlowSpeedObject = slowSpeed;
        var skipLevel = Make("SkipLevel", false);
        skipLevel.AddComponent<CompleteProject.SkipLevel>();

        var drone = Make("DroneTransform").AddComponent<DroneScript>();
        drone.enabled = false;
        drone.gameObject.AddComponent<AudioSource>();
        drone.firstPoint = start;
        drone.lastPoint = finish;
        drone.lerpSpeed = 5;
        drone.multiplyer = 30;
        drone.CameraBlurAnim = camera;
        drone.afterCrahsUI = new[] { slowSpeed.gameObject, skipLevel };
        // DronePos holds the Crash script and the drone's collider, so most hit commands use it to
        // stand for the drone.
        Make("DronePos").AddComponent<Crash>().gameObject.AddComponent<Collider>();
        Make("RacingDrone");
        Make("News").AddComponent<Text>();

        var light = Make("TrafficLight").AddComponent<TrafficLight>();
        light.Drone = drone.gameObject;
        (light.RedSignal = Make("Red")).AddComponent<Image>();
        (light.YellowSignal = Make("Yellow")).AddComponent<Image>();
        (light.GreenSignal = Make("Green")).AddComponent<Image>();
        light.red = Color.red;
        light.yellow = new Color(1, 0.92f, 0.016f);
        light.green = Color.green;

        Make("LevelText").AddComponent<Text>().gameObject.AddComponent<LevelShower>();
        Make("Wall").AddComponent<Collider>();
        Make("Dot", true, "Dot").AddComponent<Collider>();
        Make("FlipZone", true, "Dot").AddComponent<ActionCurve>().flip = true;
        var bridge = Make("Bridge").AddComponent<Rigidbody>();
        bridge.isKinematic = true;
        var collapse = Make("CollapseZone", true, "Dot").AddComponent<ActionCurve>();
        collapse.collapse = true;
        collapse.collapseObjects = new[] { bridge };
        var shield = Make("Shield").AddComponent<Protection>();
        shield.Drone = drone;
        shield.rb = shield.gameObject.AddComponent<Rigidbody>();
        shield.rb.isKinematic = true;
        // At t = 0.5 the cubic weights are 0.125, 0.375, 0.375 and 0.125. That gives x = 0.375·30
        // + 0.125·30 = 15 and z = 0.375·20 + 0.375·60 + 0.125·80 = 40, which is the position the
        // test expects.
        Make("Gate").AddComponent<FollowCurve>().t = 0.5f;
    }
}
