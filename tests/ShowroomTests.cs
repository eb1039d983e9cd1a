/*
 * Tests the showroom and car handling. Unlocking spends the PlayerPrefs money, the selector swaps
 * the Player-tagged car among prefab copies and fills its labels, the reset button rights a tipped
 * car, and the tuning panels fill their sliders from the car's values. Car gives each car the same
 * name and unlock key, so spawned copies can be told apart by their UnlockKey.
 */
using BRIDAVEX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShowroomTests : SceneTest
{
    static CarObject Car(string key, int price)
    {
        CarObject car = Make<CarObject>(key);
        car.UnlockKey = key;
        car.UnlockPrice = price;
        return car;
    }

    [Fact]
    public void BuyingACarSpendsItsPriceOnce()
    {
        CarObject car = Car("Car1", 300);
        PlayerPrefs.SetInt("Money", 200);
        // With 200 against a price of 300 the unlock fails, and the money is left unchanged.
        Assert.False(car.TryUnlock());
        Assert.Equal(200, Money.GetMoney());
        Assert.False(car.IsUnlocked());

        PlayerPrefs.SetInt("Money", 500);
        Assert.True(car.TryUnlock());
        // A second TryUnlock on a car already unlocked still returns true, and the money stays at
        // 200, so the price is taken once.
        Assert.True(car.TryUnlock());
        Assert.Equal(200, Money.GetMoney());
        Assert.True(car.IsUnlocked());
    }

    [Fact]
    public void SelectorSwapsCarsAndLabels()
    {
        HObject[] prefabs = { Car("Car0", 0), Car("Car1", 100), Car("Car2", 500) };
        foreach (HObject prefab in prefabs) EngineHost.Prefab(prefab.gameObject);
        CarObject first = Car("Car0", 0);
        first.gameObject.tag = "Player";
        first.transform.position = new Vector3(1, 0, 2);
        first.transform.rotation = Quaternion.Euler(0, 90, 0);
        CarSelector selector = Make<CarSelector>();
        selector.CarPrefabs = prefabs;
        selector.statusLabel = Make<Text>();
        selector.priceLabel = Make<Text>();
        Frames(1);

        // back from the first prefab wraps around to the last one, Car2. The copy replaces the
        // Player car, which is destroyed, and keeps its x of 1 and yaw of 90.
        selector.back();
        Frames(1);
        Assert.True(first == null);
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        HObject car = Assert.Single(players).GetComponent<HObject>();
        Assert.Equal("Car2(Clone)", car.name);
        Assert.Equal(1, car.transform.position.x, 4);
        Assert.Equal(90, car.transform.localEulerAngles.y, 3);
        // For Car2, which has not been unlocked, the status reads Purchased and the price shows.
        // Car0, priced 0, reads Bought and hides the price.
        Assert.Equal("Purchased", selector.statusLabel.text);
        Assert.Equal("Price: 500", selector.priceLabel.text);
        Assert.True(selector.priceLabel.gameObject.activeSelf);

        // next from the last prefab wraps around to the first, Car0.
        selector.next();
        Frames(1);
        Assert.Equal("Car0", GameObject.FindGameObjectWithTag("Player").GetComponent<HObject>().UnlockKey);
        Assert.Equal("Bought", selector.statusLabel.text);
        Assert.False(selector.priceLabel.gameObject.activeSelf);

        // With no frame in between, two next calls followed by onbackbutton end with Car0 still
        // the only Player-tagged car.
        selector.next();
        selector.next();
        selector.onbackbutton();
        Frames(1);
        Assert.Equal("Car0", Assert.Single(GameObject.FindGameObjectsWithTag("Player")).GetComponent<HObject>().UnlockKey);
    }

    [Fact]
    public void ResetButtonRightsTheCarAndForwardSpeedIsSigned()
    {
        CarObject car = Car("Car", 0);
        Rigidbody body = car.gameObject.AddComponent<Rigidbody>();
        car.transform.position = new Vector3(1, 2, 3);
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        body.velocity = new Vector3(-5, 0, 0);
        Frames(1);
        // A yaw of 90 points the car's forward along +x, so a velocity of -5 along x comes out as
        // a forward speed of -5: the value keeps its sign when the car moves backwards.
        Assert.Equal(-5, car.ForwardSpeed, 4);

        car.transform.rotation = Quaternion.Euler(30, 90, 40);
        body.angularVelocity = new Vector3(1, 1, 1);
        // Reset zeroes pitch and roll but keeps the yaw of 90. It lifts the car from y 2 to 3.6
        // and clears both linear and angular velocity.
        EngineHost.Button("Reset");
        Frames(1);
        Vector3 angles = car.transform.localEulerAngles;
        Assert.Equal(0, angles.x, 3);
        Assert.Equal(90, angles.y, 3);
        Assert.Equal(0, angles.z, 3);
        Assert.Equal(3.6f, car.transform.position.y, 4);
        Assert.Equal(0, body.velocity.magnitude);
        Assert.Equal(0, body.angularVelocity.magnitude);
    }

    [Fact]
    public void EveryTuningPanelShowsTheCarsStats()
    {
        CarObject car = Car("Car", 0);
        car.gameObject.AddComponent<Rigidbody>().mass = 1500;
        VehicleController controller = car.gameObject.AddComponent<VehicleController>();
        controller.maxSpeedForward = 60;
        controller.maxDriveForce = 3250;
        CarSettingsGUI[] panels = { Make<CarSettingsGUI>(), Make<CarSettingsGUI>() };
        foreach (CarSettingsGUI panel in panels)
        {
            panel.MassSlider = Make<Slider>();
            panel.SpeedSlider = Make<Slider>();
            panel.ForceSlider = Make<Slider>();
        }
        Frames(1);
        foreach (CarSettingsGUI panel in panels)
        {
            // Both panels show the same values from one car: mass 1500 and top speed 60 each sit
            // at half their slider range, and the drive force of 3250 at a quarter.
            Assert.Equal(0.5f, panel.MassSlider.value);
            Assert.Equal(0.5f, panel.SpeedSlider.value);
            Assert.Equal(0.25f, panel.ForceSlider.value);
        }
    }
}
