using Action = System.Action;
using Console = System.Console;
using App.Text;
using BRIDAVEX;
using HS;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;

// The host's part: builds the showroom and a driving level with the engine's own calls, runs their
// frames on the engine stand-in, feeds them input and prints what the screen shows.
static class Program
{
    /// <summary>
    /// Seconds per frame. Each Frame adds it to Time.time, so the 10 braking frames span 0.2 s and
    /// the 15 released frames span 0.3 s.
    /// </summary>
    const float Tick = 0.02f;

    /// <summary>
    /// The new object joins the scene roots at once, and AddComponent runs Awake and OnEnable
    /// immediately. Fields the caller sets afterwards are therefore first seen in Start, which runs
    /// on the next frame.
    /// </summary>
    static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// The unlock key is the car's name. For example, Coupe costs 2000 and gets a 1500 mass body
    /// and a controller with speed 90 and force 9750.
    /// </summary>
    static CarObject Car(string name, int price, float mass, float speed, float force)
    {
        CarObject car = Add<CarObject>(name);
        car.UnlockKey = name;
        car.UnlockPrice = price;
        car.gameObject.AddComponent<Rigidbody>().mass = mass;
        VehicleController controller = car.gameObject.AddComponent<VehicleController>();
        controller.maxSpeedForward = speed;
        controller.maxDriveForce = force;
        return car;
    }

    /// <summary>
    /// SetParent keeps the world pose, so the position given here is in world space, not relative
    /// to the parent.
    /// </summary>
    static Transform Child(string name, Transform parent, Vector3 position)
    {
        Transform child = new GameObject(name).transform;
        child.SetParent(parent);
        child.position = position;
        return child;
    }

    static void Main()
    {
        Showroom();
        Driving();
    }

    static void Showroom()
    {
        Add<AdHandler>("AdManager").AdIndex = "1";
        HObject[] prefabs = { Car("Roadster", 0, 1200, 60, 6500), Car("Coupe", 2000, 1500, 90, 9750), Car("Truck", 5000, 2700, 45, 13000) };
        // Prefab takes each original out of the scene, so only copies are updated or found by tag.
        foreach (HObject prefab in prefabs) EngineHost.Prefab(prefab.gameObject);
        // The copy is renamed Roadster(Clone) and tagged after its Awake has run. It is the only
        // Player when the first step runs.
        Object.Instantiate(prefabs[0], new Vector3(0, 0, 5), Quaternion.identity).gameObject.tag = "Player";
        CarSelector selector = Add<CarSelector>("CarSelector");
        selector.CarPrefabs = prefabs;
        selector.statusLabel = Add<Text>("Status");
        selector.priceLabel = Add<Text>("Price");
        CarSettingsGUI panel = Add<CarSettingsGUI>("Tuning");
        panel.MassSlider = Add<Slider>("Mass");
        panel.SpeedSlider = Add<Slider>("Speed");
        panel.ForceSlider = Add<Slider>("Force");

        // Input is applied before the frame so that the frame reads it. The price reads hidden
        // while its label's object is inactive.
        void Step(string step, Action input)
        {
            input();
            EngineHost.Frame(Tick);
            // The tuning panel reloads its values for the car now on show.
            panel.Refresh();
            string price = selector.priceLabel.gameObject.activeSelf ? selector.priceLabel.text : "hidden";
            Console.WriteLine($"{step}: {GameObject.FindGameObjectWithTag("Player").name}, status '{selector.statusLabel.text}', price '{price}', " +
                $"mass {panel.MassSlider.value:F2}, speed {panel.SpeedSlider.value:F2}, force {panel.ForceSlider.value:F2}");
        }

        Console.WriteLine("== Showroom (level 0)");
        Step("start", () => { });
        Step("next", selector.next);
        Step("next", selector.next);
        Step("back", selector.back);
        Step("back button", selector.onbackbutton);
    }

    static void Driving()
    {
        // Loading first removes every showroom object not kept by DontDestroyOnLoad, so the
        // objects built below form the new scene.
        EngineHost.LoadLevel(1);
        CarObject car = Car("Car", 0, 1200, 60, 6500);
        car.gameObject.tag = StringTable.GetStringEntry101();
        Rigidbody body = car.GetComponent<Rigidbody>();
        car.gameObject.AddComponent<VehicleViewConfig>().fixedpositions = new[]
        {
            Child("HoodView", car.transform, new Vector3(0, 1.2f, 0.5f)),
            Child("SideView", car.transform, new Vector3(4, 1.5f, 0))
        };
        BackLight backLight = Child("BackLight", car.transform, new Vector3(0, 0.8f, -2)).gameObject.AddComponent<BackLight>();
        // Glow sits at the BackLight's own world point, so its local offset is zero. The second
        // flare sits 0.6 further along x.
        Transform glow = Child("Glow", backLight.transform, new Vector3(0, 0.8f, -2));
        LensFlare[] flares = { glow.gameObject.AddComponent<LensFlare>(), Child("Flare", glow, new Vector3(0.6f, 0.8f, -2)).gameObject.AddComponent<LensFlare>() };
        Add<VehicleManage>("VehicleManage");
        AutoCam autoCam = Add<AutoCam>("AutoCam");
        FixedCam fixedCam = Add<FixedCam>("FixedCam");
        Speedometer speedometer = new GameObject("Needle", typeof(RectTransform)).AddComponent<Speedometer>();
        speedometer.SpeedText = Add<Text>("SpeedText");
        speedometer.GearText = Add<Text>("GearText");
        TouchPad pad = Add<TouchPad>("TouchPad");
        // The drag below ends at (150, 230), which is 80 units above this centre and inside the
        // 100 radius.
        pad.DragRadius = 100;
        pad.transform.position = new Vector3(150, 150, 0);
        Add<AdHandler>("AdManager").AdIndex = "1";

        // Shows the AutoCam while its object is active and the FixedCam otherwise. The brake light
        // reads on while Glow is active.
        void Step(string step, int frames = 1)
        {
            for (int i = 0; i < frames; i++) EngineHost.Frame(Tick);
            MonoBehaviour camera = autoCam.gameObject.activeSelf ? autoCam : fixedCam;
            Console.WriteLine($"{step}: speed '{speedometer.SpeedText.text}', gear '{speedometer.GearText.text}' {speedometer.GearText.color}, " +
                $"needle {speedometer.transform.localEulerAngles.z:F1}, brake light {(glow.gameObject.activeSelf ? "on" : "off")} {flares[0].brightness:F2}, " +
                $"{camera.name} at {camera.transform.position}, steer {CrossPlatformInputManager.GetAxis("Horizontal"):F2} {CrossPlatformInputManager.GetAxis("Vertical"):F2}");
        }

        Console.WriteLine("== Driving (level 1)");
        Step("start");
        pad.OnDrag(new PointerEventData { position = new Vector2(150, 230) });
        Step("touch drag");
        // Nothing simulates here, so velocity, gear and RPM stay as set until they are next
        // changed.
        body.velocity = car.transform.forward * 20;
        car.gear = 3;
        car.RPM = 3500;
        car.maxRPM = 7000;
        Step("moving", 2);
        // An axis keeps its value over the following frames until it is set back to 0 after
        // braking.
        EngineHost.Axis(StringTable.GetStringEntry110(), -1);
        body.velocity = car.transform.forward * 8;
        car.gear = 2;
        car.RPM = 1500;
        Step("braking", 10);
        pad.OnEndDrag(new PointerEventData());
        EngineHost.Axis(StringTable.GetStringEntry110(), 0);
        body.velocity = Vector3.zero;
        Step("released", 15);
        // A button lasts only the frame after it is queued, so each press gets a frame of its own.
        for (int press = 1; press <= 3; press++)
        {
            EngineHost.Button(StringTable.GetStringEntry201());
            Step("camera button");
        }
        int calls = AndroidJavaObject.Calls.Count;
        EngineHost.KeyUp(KeyCode.Escape);
        Step("escape");
        Console.WriteLine("ad calls: " + string.Join(" ", AndroidJavaObject.Calls.GetRange(calls, AndroidJavaObject.Calls.Count - calls)));
    }
}
