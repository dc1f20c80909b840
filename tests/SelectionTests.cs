/*
 * Checks the car-selection screen against saved PlayerPrefs: which cars start open, buying the car
 * on a page, the 500-coin random unlock, the video and back buttons, the coin label and the
 * exclamation badge. Results are read from the saved coins, the per-car keys and the log lines
 * captured from the console.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
    /// <summary>
    /// PlayerPrefs is cleared for each test, so this starts at 0.
    /// </summary>
    int Coins => PlayerPrefs.GetInt("Coins");

    [Fact]
    public void CarOneAndCarsSavedOpenAreOpen()
    {
        // Car keys are one-based: "3" opens the car at index 2, while index 0 is open without any
        // key.
        PlayerPrefs.SetString("3", "open");
        Transform cars = new GameScene().car.container.transform;
        bool[] open = Enumerable.Range(0, 4).Select(i => cars.GetChild(i).GetComponent<CarSelect>().isOpen).ToArray();
        Assert.Equal(new[] { true, false, true, false }, open);
    }

    [Fact]
    public void BuyingWithExactlyItsValueOpensAndTakesTheCar()
    {
        PlayerPrefs.SetInt("Coins", 800);
        Frames(1);
        // Page 8 is the ninth car, saved under "9"; 800 coins is exactly its price, so the balance
        // ends at 0.
        scene.scroll._currentPage = 8;
        scene.selection.OnSelectBtn();
        Frames(1);
        Assert.True(Coins == 0 && PlayerPrefs.GetString("9") == "open" && PlayerPrefs.GetInt("CurrentCar") == 8);
        // Choosing this car puts the police light sprite on the player car's third child.
        Assert.Same(car.policeLightSprite, car.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite);
        Assert.False(scene.scroll.carRateTxt.activeSelf || scene.ui.carSelectionCanBG.gameObject.activeSelf);
    }

    [Fact]
    public void AnOwnedCarIsFreeAndTooFewCoinsChangeNothing()
    {
        PlayerPrefs.SetInt("Coins", 799);
        Frames(1);
        scene.scroll._currentPage = 8;
        scene.selection.OnSelectBtn();
        // One coin short: the car stays locked, the screen stays open and the video button is
        // punched instead.
        Assert.True(Coins == 799 && !Car(8).isOpen && scene.ui.isCarSelection && Logged("PunchScale VideoButton"));
        // Page 0 is already open, so selecting it costs nothing and closes the screen.
        scene.scroll._currentPage = 0;
        scene.selection.OnSelectBtn();
        Assert.True(Coins == 799 && !scene.ui.isCarSelection);
    }

    [Fact]
    public void RandomUnlockTakes500ForOneLockedCarAndNothingElse()
    {
        PlayerPrefs.SetInt("Coins", 999);
        Frames(1);
        scene.selection.OnUnlockRandomBtn();
        // 999 minus 500 leaves 499, and exactly one more car joins car one.
        Assert.True(Coins == 499 && Enumerable.Range(0, 9).Count(i => Car(i).isOpen) == 2);
        scene.selection.OnUnlockRandomBtn();
        Assert.True(Coins == 499 && Logged("PunchScale VideoButton"));
        PlayerPrefs.SetInt("Coins", 600);
        // With every car unlocked there is nothing left to open, so the 600 coins stay untouched.
        for (int i = 0; i < 9; i++) Car(i).UnlockRandom();
        scene.selection.OnUnlockRandomBtn();
        Assert.Equal(600, Coins);
    }

    [Fact]
    public void VideoButtonPunchesOfflineAndAsksTheAdServiceOnline()
    {
        Frames(1);
        scene.selection.OnVideoBtn();
        // Offline only the punch is logged; once reachable, the ad service is called.
        Assert.True(Logged("PunchScale VideoButton") && !Logged("AdmobController"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        scene.selection.OnVideoBtn();
        Assert.True(Logged("AdmobController"));
    }

    [Fact]
    public void BackPlaysTheClickAndClosesTheScreen()
    {
        Frames(1);
        scene.selection.OnBackBtn();
        Frames(1);
        AudioSource au = scene.selection.GetComponent<AudioSource>();
        Assert.True(au.clip == scene.selection.btnClick && au.isPlaying && !scene.ui.carSelectionCanBG.gameObject.activeSelf);
    }

    [Fact]
    public void CoinLabelFollowsTheSavedCoins()
    {
        Frames(1);
        PlayerPrefs.SetInt("Coins", 42);
        Frames(1);
        Assert.Equal("42", scene.selection.coinTxt.text);
    }

    [Fact]
    public void ExclamationShowsWhileTheCoinsBuyALockedCar()
    {
        Frames(1);
        // With no coins saved the badge starts hidden; 100 coins are enough to show it.
        Assert.False(scene.ui.exclamation.activeSelf);
        PlayerPrefs.SetInt("Coins", 100);
        scene.ui.CheckForExclamation();
        Assert.True(scene.ui.exclamation.activeSelf);
    }
}
