/*
 * Scene tests for the driving dashboard and car parts: the speedometer's text, gear label and
 * needle, brake lights that fade, the choice of which material gets painted, the anti-roll bar's
 * opposing forces and the touch pad's steering axes. The speedometer tests share the car, body and
 * speedometer fields: Dashboard builds them, and Drive sets velocity and gear, then runs two
 * frames. The other tests build their own objects and check the result after a set number of
 * frames and delta time.
 */
using App.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class DrivingTests : SceneTest
{
    CarObject car;
    Rigidbody body;
    Speedometer speedometer;

    void Dashboard()
    {
        car = Make<CarObject>("Car");
        body = car.gameObject.AddComponent<Rigidbody>();
        Make<VehicleManage>().Vehicles = new HObject[] { car };
        Make<AutoCam>();
        speedometer = new GameObject("Needle", typeof(RectTransform)).AddComponent<Speedometer>();
        speedometer.SpeedText = Make<Text>();
        speedometer.GearText = Make<Text>();
    }

    // The speedometer reads in FixedUpdate what the car worked out in the frame before.
    void Drive(float speed, int gear)
    {
        body.velocity = new Vector3(0, 0, speed);
        car.gear = gear;
        Frames(2);
    }

    [Fact]
    public void SpeedometerShowsSpeedGearAndNeedle()
    {
        Dashboard();
        Drive(50, 3);
        // 50 m/s times 3.6 gives 180 km/h, formatted with the format string from entry 102.
        Assert.Equal((50 * 3.6f).ToString(StringTable.GetStringEntry102()), speedometer.SpeedText.text);
        Assert.Equal("3", speedometer.GearText.text);
        Assert.Equal(Color.green, speedometer.GearText.color);
        // Reading 360 - 75 means the needle turns 75 degrees clockwise, because a negative z angle
        // wraps into the 0 to 360 range.
        Assert.Equal(360 - 75, speedometer.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void SpeedometerShowsReverseAndNeutral()
    {
        Dashboard();
        Drive(-5, 1);
        // A negative speed shows the reverse label in red, even though the gear is 1.
        Assert.Equal(StringTable.GetStringEntry103(), speedometer.GearText.text);
        Assert.Equal(Color.red, speedometer.GearText.color);
        // At 0.5 m/s the neutral label is shown in white, even though gear 2 is set, so a low
        // enough speed counts as neutral.
        Drive(0.5f, 2);
        Assert.Equal(StringTable.GetStringEntry104(), speedometer.GearText.text);
        Assert.Equal(Color.white, speedometer.GearText.color);
    }

    [Fact]
    public void SpeedometerNeedleCanFollowRpm()
    {
        Dashboard();
        speedometer.UseRpmGauge = true;
        car.RPM = 1500;
        car.maxRPM = 6000;
        Drive(50, 3);
        // With UseRpmGauge set, 1500 of 6000 rpm turns the needle 12.5 degrees, replacing the 75
        // degrees that the speed gave.
        Assert.Equal(360 - 12.5f, speedometer.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void BrakeLightsFadeInAndOut()
    {
        BackLight light = Make<BackLight>();
        GameObject effect = new GameObject("Effect");
        effect.transform.SetParent(light.transform);
        LensFlare[] flares = { effect.AddComponent<LensFlare>(), Make<LensFlare>() };
        flares[1].transform.SetParent(effect.transform);

        EngineHost.Axis(StringTable.GetStringEntry110(), -1);
        Frames(1, 0.05f);
        Assert.True(effect.activeSelf);
        // Both flares reach 0.5 after one 0.05 s frame, including the one on a grandchild, so
        // flares are collected from the whole hierarchy.
        Assert.All(flares, f => Assert.Equal(0.5f, f.brightness, 4));

        EngineHost.Axis(StringTable.GetStringEntry110(), 0);
        // After release, the effect stays active for three frames and turns off on the fourth.
        Frames(3, 0.05f);
        Assert.True(effect.activeSelf);
        Frames(1, 0.05f);
        Assert.False(effect.activeSelf);
        // 0.03125 is 0.5 halved four times (0.25, 0.125, 0.0625, 0.03125), one halving per 0.05 s
        // frame.
        Assert.Equal(0.03125f, flares[1].brightness, 4);
    }

    static CarPaint Painted(params string[] materialNames)
    {
        CarPaint paint = Make<CarPaint>();
        paint.gameObject.AddComponent<MeshRenderer>().materials = System.Array.ConvertAll(materialNames, n => new Material { name = n });
        return paint;
    }

    static string PaintedMaterial(CarPaint paint)
    {
        Frames(1);
        paint.SetPaintColor(Color.red);
        // One frame runs before painting so the component can pick its material; the name returned
        // is the first material that turned red.
        return System.Array.Find(paint.GetComponent<MeshRenderer>().materials, m => m.color.Equals(Color.red)).name;
    }

    [Fact]
    public void PaintGoesOnTheLastBodyMaterial()
    {
        // Both Body_a and BODY_b contain "body" in some letter case, and the later one wins;
        // "Paint" is passed over while any body material exists.
        Assert.Equal("BODY_b", PaintedMaterial(Painted("Glass", "Body_a", "Paint", "BODY_b")));
    }

    [Fact]
    public void PaintFallsBackToPaintThenToTheFirstMaterial()
    {
        // Without a body material, a name containing "Paint" is chosen, and without that, the
        // first material is painted.
        Assert.Equal("CarPaint", PaintedMaterial(Painted("Glass", "CarPaint", "Chrome")));
        Assert.Equal("Glass", PaintedMaterial(Painted("Glass", "Chrome")));
        Assert.Equal("Body", PaintedMaterial(Painted("Body")));
    }

    [Fact]
    public void AntiRollBarPushesTheWheelsApart()
    {
        TSAntiRollBar bar = Make<TSAntiRollBar>();
        bar.LeftWheel = Make<TSSimpleCar_Wheel>();
        bar.RightWheel = Make<TSSimpleCar_Wheel>();
        bar.LeftWheel.compression = 0.3f;
        bar.RightWheel.compression = 0.1f;
        Frames(1);
        // A compression difference of 0.2 gives equal and opposite forces of 1200, pushing the
        // more compressed left wheel one way and the right wheel the other.
        Assert.Equal(1200, bar.LeftWheel.force, 2);
        Assert.Equal(-1200, bar.RightWheel.force, 2);
    }

    [Fact]
    public void TouchPadSteersWithinItsRadius()
    {
        TouchPad pad = Make<TouchPad>();
        pad.DragRadius = 100;
        pad.transform.position = new Vector3(200, 150, 0);
        Frames(1);

        // The offset (30, 40) from the centre (200, 150) is 50 long, within the radius of 100. The
        // pad follows the finger, and each axis is the offset divided by the radius: 0.3 and 0.4.
        pad.OnDrag(new PointerEventData { position = new Vector2(230, 190) });
        Assert.Equal(230, pad.transform.position.x, 3);
        Assert.Equal(0.3f, CrossPlatformInputManager.GetAxis("Horizontal"), 4);
        Assert.Equal(0.4f, CrossPlatformInputManager.GetAxis("Vertical"), 4);

        // The offset (300, 400) is 500 long, so it is cut to length 100 along the same direction,
        // giving (60, 80). The pad stops at (260, 230), and the vertical axis reads 0.8.
        pad.OnDrag(new PointerEventData { position = new Vector2(500, 550) });
        Assert.Equal(260, pad.transform.position.x, 3);
        Assert.Equal(230, pad.transform.position.y, 3);
        Assert.Equal(0.8f, CrossPlatformInputManager.GetAxis("Vertical"), 4);

        pad.OnDrag(new PointerEventData { position = new Vector2(250, 140) });
        Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Horizontal"), 4);
        Assert.Equal(0.2f, CrossPlatformInputManager.GetAxis("Vertical"), 4);

        // Ending the drag returns the pad to its start position and zeroes both axes; a null event
        // is accepted.
        pad.OnEndDrag(null);
        Assert.Equal(200, pad.transform.position.x, 3);
        Assert.Equal(0, CrossPlatformInputManager.GetAxis("Horizontal"));
        Assert.Equal(0, CrossPlatformInputManager.GetAxis("Vertical"));
    }
}
