/*
 * Garage screen tests that drive the car picker, car stats, carousel, store and upgrade screens
 * through text commands passed to Run. Each test then checks widget text, sprites, active flags,
 * PlayerPrefs keys, Output and Application.loadedLevel. Money is read both from PlayerPrefs and
 * from the txtMoney label, so a spend must show in both.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
    /// <summary>
    /// xUnit builds a new instance for every test, so "press UIManager PlayNow" runs before each
    /// test body.
    /// </summary>
    public GarageTests()
    {
        Run("press UIManager PlayNow");
    }

    [Fact]
    public void Car_picker_shows_the_next_car_with_its_price_lock_and_Money()
    {
        // Money starts at 500, which is below every price these tests use. The buy, unlock and
        // upgrade paths all rely on that shortfall first.
        Assert.Equal("500", Text("txtMoney"));
        Run("press UISelectCar Next");
        Assert.Equal("carBig1", Image("Car1").sprite.name);
        Assert.Equal("carSmall2", Image("Car2").sprite.name);
        Assert.Equal("Citroen Xsara", Text("txtNameCar1"));
        Assert.Equal("5000", Text("txtPrice"));
        Assert.True(Active("clock0"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentCar"));
        Run("press UISelectCar btnBack");
        // btnBack returns to level 0, while the picker itself sits on level 1.
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Car_picker_wraps_both_ways()
    {
        // Four cars, indexed 0 to 3. Privious from car 0 wraps to 3, and slot 1 now shows BMW.
        Run("press UISelectCar Privious");
        Assert.Equal("BMW", Text("txtNameCar1"));
        Assert.Equal("Mitsubishi Evo9", Text("txtNameCar2"));
        Assert.Equal(3, PlayerPrefs.GetInt("currentCar"));
        // Next from car 3 wraps back to 0. Mitsubishi Evo9 moves into slot 1 and BMW into slot 4.
        Run("press UISelectCar Next");
        Assert.Equal("Mitsubishi Evo9", Text("txtNameCar1"));
        Assert.Equal("BMW", Text("txtNameCar4"));
        Assert.Equal(0, PlayerPrefs.GetInt("currentCar"));
    }

    [Fact]
    public void Car_is_bought_only_with_enough_Money_and_played_only_when_owned()
    {
        // Car 1 is not owned yet, so btnPlay opens dialogInformation2 and the level stays 1.
        Run("press UISelectCar Next", "press UISelectCar btnPlay");
        Assert.True(Active("dialogInformation2"));
        Assert.Equal(1, Application.loadedLevel);
        // With 500 Money against a price of 5000, btnBuy shows dialogInformation and never the
        // confirm dialog.
        Run("press UISelectCar btnOK2", "press UISelectCar btnBuy");
        Assert.True(Active("dialogInformation"));
        Assert.False(Active("dialogBuyCar"));
        PlayerPrefs.SetInt("Money", 6000);
        Run("press UISelectCar btnOK", "press UISelectCar btnBuy");
        Assert.True(Active("dialogBuyCar"));
        // btnNo closes the confirm without buying. The second btnBuy reopens it and btnYes buys:
        // 6000 − 5000 = 1000. Car index 1 is then stored under the key Car2.
        Run("press UISelectCar btnNo", "press UISelectCar btnBuy", "press UISelectCar btnYes");
        Assert.False(Active("dialogBuyCar"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
        Assert.Equal("1000", Text("txtMoney"));
        Assert.False(Active("clock0"));
        Run("press UISelectCar btnPlay");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Car_stats_tune_the_shown_car_and_unlock_it_with_Money()
    {
        Assert.Equal("Ambulance", Text("m_CarName"));
        Assert.Equal("0 $", Text("m_CarSprice"));
        Assert.Equal(0.31f, Image("m_GearBox").fillAmount, 3);
        Assert.Equal(0.31f, PlayerPrefs.GetFloat("gearBox0"), 3);
        // Two GearBoxLong presses and one GearBoxShort give a net rise of 0.2, from 0.31 to 0.51.
        Run("press CarInformation GearBoxLong 0", "press CarInformation GearBoxLong 0", "press CarInformation GearBoxShort 0");
        Assert.Equal(0.51f, Image("m_GearBox").fillAmount, 3);
        Run("press CarInformation GearBoxLong 1");
        Assert.Equal(0.12f, Obj("wheelColliders0").GetComponent<WheelCollider>().suspensionDistance, 3);
        Run("press UIManager Next", "press UIManager LevelSelection");
        Assert.True(Active("unlockCar"));
        Assert.Equal(1, Application.loadedLevel);
        // Unlocking with 500 Money leaves car2 at 0.
        Run("press CarInformation UnLock");
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        PlayerPrefs.SetInt("Money", 5500);
        // With 5500 Money the unlock costs 5000, leaving 500, and hides unlockCar.
        Run("press CarInformation UnLock");
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
        Assert.Equal(500, PlayerPrefs.GetInt("Money"));
        Assert.False(Active("unlockCar"));
        // From car 1, two Previous presses wrap through 0 to 3. The following Next returns to car
        // 0, whose price is "0 $", so LevelSelection loads level 2.
        Run("press UIManager Previous", "press UIManager Previous");
        Assert.Equal(3, PlayerPrefs.GetInt("currentCar"));
        Run("press UIManager Next", "press UIManager LevelSelection");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Carousel_slides_ignores_taps_meanwhile_and_plays_the_unlocked_centre_car()
    {
        // After both taps and a one-second wait, image0 is at mid and image1 at right, with the
        // right slot's scale.
        Run("press ChooseCar btnLeft", "press ChooseCar btnRight", "wait 1");
        Assert.Equal(Obj("mid").transform.position, Obj("image0").transform.position);
        Assert.Equal(Obj("right").transform.position, Obj("image1").transform.position);
        Assert.Equal(Obj("right").transform.localScale, Obj("image1").transform.localScale);
        Run("press ChooseCar btnRight", "wait 1");
        Assert.Equal(Obj("mid").transform.position, Obj("image1").transform.position);
        // btnCenter stores the centred car as currentCar and loads level 2.
        Run("press ChooseCar btnCenter");
        Assert.Equal(1, PlayerPrefs.GetInt("currentCar"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Carousel_locked_car_opens_the_store_which_answers_unpaid()
    {
        Run("press ChooseCar btnRight", "wait 1", "press ChooseCar btnCenter");
        Assert.Contains("store: connected", Output);
        Assert.Equal(1, Application.loadedLevel);
        // The store reports car3 as not paid, yet still logs "Buy complete car3". Summing Car3 and
        // car3 makes the assert fail if either key was set.
        Run("press ChooseCar btnUnClock car3");
        Assert.Contains("store: car3 not paid", Output);
        Assert.Contains("Buy complete car3", Output);
        Assert.Equal(0, PlayerPrefs.GetInt("Car3") + PlayerPrefs.GetInt("car3"));
        Run("press ChooseCar btnback");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Upgrade_costs_1000_a_step_after_a_confirm()
    {
        PlayerPrefs.SetInt("Money", 2500);
        Run("press CarUpgrade btnEngine");
        Assert.True(Active("dialogEngine"));
        // Opening and closing the steer dialog costs nothing: only the engine step is charged,
        // 2500 − 1000 = 1500.
        Run("press CarUpgrade btnUnclockEngine", "press CarUpgrade btnSteer", "press CarUpgrade btnCloseSteer");
        Assert.False(Active("dialogEngine"));
        Assert.False(Active("dialogSteer"));
        Assert.Equal("2", Text("txtCurrentEngine"));
        Assert.Equal(1500, PlayerPrefs.GetInt("Money"));
        // A second step on the brake brings Money to 500, and txtMoney shows it.
        Run("press CarUpgrade btnBrake", "press CarUpgrade btnUnclockBrake");
        Assert.Equal("2", Text("txtCurrentBrake"));
        Assert.Equal("500", Text("txtMoney"));
        Run("press CarUpgrade btnPlay");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Upgrade_needs_the_Money_and_stops_past_level_10()
    {
        Run("press CarUpgrade btnSteer");
        Assert.True(Active("DialogInformation"));
        Assert.False(Active("dialogSteer"));
        Run("press CarUpgrade btnOK");
        PlayerPrefs.SetInt("Money", 5000);
        // At steer 11 neither dialog opens, even with 5000 Money.
        PlayerPrefs.SetInt("steer", 11);
        Run("press CarUpgrade btnSteer");
        Assert.False(Active("dialogSteer"));
        Assert.False(Active("DialogInformation"));
        // At steer 10 the upgrade dialog still opens.
        PlayerPrefs.SetInt("steer", 10);
        Run("press CarUpgrade btnSteer");
        Assert.True(Active("dialogSteer"));
    }
}
