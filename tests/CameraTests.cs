/*
 * Scene tests for the camera and touch-interface components. They cover switching between the
 * follow camera and per-vehicle fixed viewpoints, the chase camera's orbit, zoom and clamps, orbit
 * drag helpers that feed the cross-platform axes, drag turning, a spinning element, a sliding
 * panel and a reflections toggle. Each test builds objects with Make and feeds input either
 * through EngineHost (buttons, axes, clicks) or by calling handler methods directly. It then
 * advances frames with a chosen delta time and checks the resulting transforms and active flags.
 * Input names and the vehicle tag come from StringTable entries.
 */
using App.Text;
using BRIDAVEX;
using HS;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class CameraTests : SceneTest
{
    static CarObject Vehicle(float x)
    {
        CarObject car = Make<CarObject>("Car");
        car.gameObject.tag = StringTable.GetStringEntry101();
        car.transform.position = new Vector3(x, 0, 0);
        VehicleViewConfig views = car.gameObject.AddComponent<VehicleViewConfig>();
        views.fixedpositions = new[] { new GameObject("View1").transform, new GameObject("View2").transform };
        for (int i = 0; i < 2; i++)
        {
            views.fixedpositions[i].SetParent(car.transform);
            // Viewpoint i sits at height i + 1, so the loop in CameraButtonCyclesThroughViewpoints
            // can expect the fixed camera's y to equal the view number.
            views.fixedpositions[i].position = new Vector3(x, i + 1, -5);
        }
        return car;
    }

    [Fact]
    public void CameraButtonCyclesThroughViewpoints()
    {
        CarObject first = Vehicle(10), second = Vehicle(20);
        VehicleManage manage = Make<VehicleManage>();
        AutoCam auto = Make<AutoCam>();
        FixedCam fixedCam = Make<FixedCam>();
        Frames(1);
        // Both cars carry the tag, and the first one made is chosen, so VehicleManage finds the
        // cars itself during the first frame.
        Assert.Equal(first, manage.CurrentVehicle);
        Assert.Equal(first.transform, auto.Target);
        Assert.True(auto.gameObject.activeSelf);
        Assert.False(fixedCam.gameObject.activeSelf);

        // Each press moves the fixed camera onto the next viewpoint of the current car and copies
        // that viewpoint's position.
        for (int view = 1; view <= 2; view++)
        {
            EngineHost.Button(StringTable.GetStringEntry201());
            Frames(1);
            Assert.False(auto.gameObject.activeSelf);
            Assert.True(fixedCam.gameObject.activeSelf);
            Assert.Equal(view, fixedCam.transform.position.y, 4);
        }

        // A press past the last viewpoint returns to the follow camera. The car is moved before
        // the frame, and the follow camera reaches the new x of 12 within that single frame.
        EngineHost.Button(StringTable.GetStringEntry201());
        first.transform.position = new Vector3(12, 0, 0);
        Frames(1);
        Assert.True(auto.gameObject.activeSelf);
        Assert.False(fixedCam.gameObject.activeSelf);
        Assert.Equal(12, auto.transform.position.x, 4);
    }

    [Fact]
    public void CameraButtonKeepsTheFollowCameraWithoutViewpoints()
    {
        // A tagged car without VehicleViewConfig has no viewpoints, so the camera button leaves
        // the follow camera active.
        Make<CarObject>("Car").gameObject.tag = StringTable.GetStringEntry101();
        AutoCam auto = Make<AutoCam>();
        FixedCam fixedCam = Make<FixedCam>();
        Make<VehicleManage>();
        Frames(1);
        EngineHost.Button(StringTable.GetStringEntry201());
        Frames(1);
        Assert.True(auto.gameObject.activeSelf);
        Assert.False(fixedCam.gameObject.activeSelf);
    }

    [Fact]
    public void VehiclesGivenAreUsedAsTheyAre()
    {
        Vehicle(10);
        CarObject given = Vehicle(20);
        VehicleManage manage = Make<VehicleManage>();
        // Vehicles is assigned before the first frame, so the given list replaces any search: the
        // tagged car at x 10 is ignored, and the camera follows the car at 20.
        manage.Vehicles = new HObject[] { given };
        AutoCam auto = Make<AutoCam>();
        Frames(1);
        Assert.Equal(given, manage.CurrentVehicle);
        Assert.Equal(20, auto.transform.position.x, 4);
    }

    static PlayerCamera ChaseCamera(float orbitX, float orbitY, float zoom)
    {
        PlayerCamera chase = Make<PlayerCamera>();
        chase.Target = new GameObject("Target").transform;
        chase.Target.position = new Vector3(1, 2, 3);
        // The three axes are set before any frame, so the first frame of each test already reads
        // them.
        EngineHost.Axis(StringTable.GetStringEntry78(), orbitX);
        EngineHost.Axis(StringTable.GetStringEntry79(), orbitY);
        EngineHost.Axis(StringTable.GetStringEntry80(), zoom);
        return chase;
    }

    static void AssertBehindTarget(PlayerCamera chase, float distance)
    {
        // The gap between the camera's position and the point distance units behind the target
        // along the camera's forward; a gap near zero means the camera looks straight at the
        // target from that distance.
        Vector3 back = chase.Target.position - chase.transform.forward * distance - chase.transform.position;
        Assert.True(back.magnitude < 1e-3f, back.ToString());
    }

    [Fact]
    public void ChaseCameraOrbitsAndZoomsBehindTheTarget()
    {
        // With these axes held for one second, the negative vertical input of -4 gives a positive
        // pitch of 10, and the zoom input leaves the camera 6 units back.
        PlayerCamera chase = ChaseCamera(2, -4, 0.4f);
        Frames(1, 1f);
        Vector3 angles = chase.transform.rotation.eulerAngles;
        Assert.Equal(10, angles.x, 3);
        Assert.Equal(10, angles.y, 3);
        AssertBehindTarget(chase, 6);
    }

    [Fact]
    public void ChaseCameraClampsPitchAndDistanceAndEasesZoom()
    {
        // Zoom eases rather than jumps: after 0.1 s the camera is 20 units back (written as 0.4 *
        // 50), and one further second reaches the clamped maximum of 50. The pitch input of -100
        // stops at 80 degrees.
        PlayerCamera chase = ChaseCamera(0, -100, -10);
        Frames(1, 0.1f);
        AssertBehindTarget(chase, 0.4f * 50);
        Frames(1, 1f);
        Assert.Equal(80, chase.transform.rotation.eulerAngles.x, 3);
        AssertBehindTarget(chase, 50);

        // A large zoom the other way is clamped at the minimum distance of 5.
        EngineHost.Axis(StringTable.GetStringEntry80(), 100);
        Frames(1, 1f);
        AssertBehindTarget(chase, 5);
    }

    static EdyOrbitHelper OrbitHelper(VehicleCameraController.Mode mode)
    {
        Camera camera = Make<Camera>();
        // The controller that sets the mode sits on the object tagged MainCamera, and the helper
        // is made on a separate object.
        camera.gameObject.tag = "MainCamera";
        camera.gameObject.AddComponent<VehicleCameraController>().mode = mode;
        return Make<EdyOrbitHelper>();
    }

    /// <summary>
    /// Calls only OnBeginDrag and OnDrag, never OnEndDrag, so the tests control when a drag ends.
    /// </summary>
    static void Drag(IDragHandler handler, float dx, float dy)
    {
        ((IBeginDragHandler)handler).OnBeginDrag(new PointerEventData { position = new Vector2(100, 100) });
        handler.OnDrag(new PointerEventData { position = new Vector2(100 + dx, 100 + dy) });
    }

    static float OrbitX => CrossPlatformInputManager.GetAxis(StringTable.GetStringEntry78());
    static float OrbitY => CrossPlatformInputManager.GetAxis(StringTable.GetStringEntry79());

    [Fact]
    public void OrbitDragFeedsTheAxesForOneFrame()
    {
        EdyOrbitHelper helper = OrbitHelper(VehicleCameraController.Mode.MouseOrbit);
        // The axes exist right after the helper is added, before any frame runs.
        Assert.True(CrossPlatformInputManager.AxisExists(StringTable.GetStringEntry78()));
        Assert.True(CrossPlatformInputManager.AxisExists(StringTable.GetStringEntry79()));
        Frames(1);
        Drag(helper, 50, -3);
        Frames(1);
        Assert.Equal(Screen.width / 1280f * 0.5f, OrbitX);
        Assert.Equal(-0.5f, OrbitY);
        Frames(1);
        // With no new drag movement, the axis falls back to 0 one frame later, so a drag value
        // lasts a single frame.
        Assert.Equal(0, OrbitX);

        Drag(helper, -50, 3);
        Frames(1);
        Assert.Equal(-0.5f, OrbitX);
        // OnEndDrag accepts a null event and zeroes both axes at once, without waiting for a
        // frame.
        helper.OnEndDrag(null);
        Assert.Equal(0, OrbitX);
        Assert.Equal(0, OrbitY);
    }

    [Fact]
    public void OrbitHelpersShareAxesAndNeedTheOrbitMode()
    {
        OrbitHelper(VehicleCameraController.Mode.MouseOrbit);
        // This helper is on a separate object, yet its drag moves the same axis, so all helpers
        // write to shared axes.
        EdyOrbitHelper second = Make<EdyOrbitHelper>();
        Frames(1);
        Drag(second, 50, 50);
        Frames(1);
        Assert.Equal(0.5f, OrbitX);

        EngineHost.Reset();
        // In Fixed mode a drag leaves the axis at 0.
        EdyOrbitHelper other = OrbitHelper(VehicleCameraController.Mode.Fixed);
        Frames(1);
        Drag(other, 50, 50);
        Frames(1);
        Assert.Equal(0, OrbitX);

        EngineHost.Reset();
        // A helper on a MainCamera-tagged object that has no VehicleCameraController removes
        // itself during the first frame.
        EdyOrbitHelper lost = Make<Camera>().gameObject.AddComponent<EdyOrbitHelper>();
        lost.gameObject.tag = "MainCamera";
        Frames(1);
        Assert.True(lost == null);
    }

    [Fact]
    public void DragTurnsTheTaggedOrGivenTarget()
    {
        GameObject tagged = new GameObject("Car");
        tagged.tag = StringTable.GetStringEntry101();
        RotateDrag turner = Make<RotateDrag>();
        RotateDrag given = Make<RotateDrag>();
        given.TargetTransform = new GameObject("Turntable").transform;
        Frames(1);
        // With no target given, the helper turns the tagged object. A horizontal delta of 30 turns
        // it to 330, so the turn runs opposite to the drag, and a delta of -30 gives 30 on the
        // given target.
        turner.OnDrag(new PointerEventData { delta = new Vector2(30, 5) });
        Assert.Equal(330, tagged.transform.localEulerAngles.y, 3);
        given.OnDrag(new PointerEventData { delta = new Vector2(-30, 5) });
        Assert.Equal(30, given.TargetTransform.localEulerAngles.y, 3);
        Assert.Equal(330, tagged.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void SpinningElementReversesPast370Degrees()
    {
        RotateButton spinner = new GameObject("Spinner", typeof(RectTransform)).AddComponent<RotateButton>();
        spinner.RotationSpeed = 100;
        // After four seconds at 100 degrees per second the angle is 400, which reads 40 once
        // wrapped. Having passed 370, the spin reverses, so the fifth second gives 400 - 100 =
        // 300.
        Frames(4, 1f);
        Assert.Equal(40, spinner.transform.localEulerAngles.z, 3);
        Frames(1, 1f);
        Assert.Equal(300, spinner.transform.localEulerAngles.z, 3);
    }

    static TranslateAnimation Panel()
    {
        // The canvas rect is the only size the panel animation can measure against; it is 800 by
        // 600 here.
        new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).GetComponent<RectTransform>().rect = new Rect(0, 0, 800, 600);
        GameObject panel = new GameObject("Panel", typeof(RectTransform));
        panel.GetComponent<RectTransform>().rect = new Rect(0, 0, 200, 100);
        panel.transform.position = new Vector3(50, 200, 0);
        return panel.AddComponent<TranslateAnimation>();
    }

    [Fact]
    public void PanelSlidesInFromBottomAndRestarts()
    {
        TranslateAnimation panel = Panel();
        panel.SlideFromBottom = true;
        Frames(1, 0.25f);
        // The slide from the bottom starts at -50, half the panel's height of 100 below zero.
        // After 0.25 s the panel is at 75, halfway to its resting y of 200.
        Assert.Equal(75, panel.transform.position.y, 3);
        Frames(20, 0.25f);
        Assert.Equal(200, panel.transform.position.y, 3);
        panel.Restart();
        // Restart puts the panel straight back at its start position of -50 without waiting for a
        // frame.
        Assert.Equal(-50, panel.transform.position.y, 3);
        Frames(1, 0.25f);
        Assert.Equal(75, panel.transform.position.y, 3);
    }

    [Fact]
    public void PanelSlidesInFromTop()
    {
        TranslateAnimation panel = Panel();
        panel.SlideFromTop = true;
        Frames(1, 0.25f);
        Assert.Equal(400, panel.transform.position.y, 3);
    }

    [Fact]
    public void ClickingTheToggleSwitchesReflections()
    {
        Camera render = Make<Camera>();
        CandelaSSRR reflections = Make<CandelaSSRR>();
        reflections.transform.SetParent(render.transform);
        Make<PinballGUI>().RenderCamera = render;
        Frames(1);
        Assert.True(reflections.enabled);
        // A click at (20, 20) falls on the toggle and flips the reflections component on the
        // render camera's child. The click at (200, 20) misses it and changes nothing.
        EngineHost.Click(20, 20);
        Frames(1);
        Assert.False(reflections.enabled);
        EngineHost.Click(200, 20);
        Frames(1);
        Assert.False(reflections.enabled);
        EngineHost.Click(20, 20);
        Frames(1);
        Assert.True(reflections.enabled);
    }
}
