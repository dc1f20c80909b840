// The start: does Unity's part for one session of play. It builds the scene, runs frames (50 a
// second) and delivers touches, button presses and collisions, printing what the game did.
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
    static GameScene scene;

    public static void Main()
    {
        // Set before the scene is built; 150 is below the 300 that car 4 costs.
        PlayerPrefs.SetInt("Coins", 150);
        scene = new GameScene();
        CarManager car = scene.car;
        Frames(1);
        Say($"selection screen shown: {scene.ui.carSelectionCanBG.gameObject.activeSelf}, coins {scene.selection.coinTxt.text}");

        Say("select car 4 (300 coins)");
        // The stub scroller has no swiping, so the page is set directly; page 3 is the car named
        // 4.
        scene.scroll._currentPage = 3;
        scene.selection.OnSelectBtn();
        Say("select car 1 (owned)");
        scene.scroll._currentPage = 0;
        scene.selection.OnSelectBtn();
        // One frame lets Update bring the selection screen in line with isCarSelection before it
        // is printed.
        Frames(1);
        Say($"car {PlayerPrefs.GetInt("CurrentCar") + 1}, speed {car.moveSpeed}, coins {PlayerPrefs.GetInt("Coins")}, selection screen shown: {scene.ui.carSelectionCanBG.gameObject.activeSelf}");

        scene.ui.OnPlayBtn();
        Say($"play: can play {GlobalValue.canPlay}, engine sound {car.GetComponent<AudioSource>().isPlaying}");
        // 100 points above the joystick's centre at (150, 150).
        scene.joystick.OnPointerDown(new PointerEventData { position = new Vector2(150, 250) });
        // 50 frames of 0.02 s make one second.
        Frames(50);
        Say($"joystick up, 1 s: car at {car.transform.position}, camera at {scene.mainCamera.transform.position}");
        // 150 points right of the centre and 50 above it.
        scene.joystick.OnDrag(new PointerEventData { position = new Vector2(300, 200) });
        Frames(50);
        Say($"joystick right, 1 s: smoke {car.smoke.isPlaying}, car at {car.transform.position}, camera at {scene.mainCamera.transform.position}");
        scene.joystick.OnPointerUp(new PointerEventData());

        // The first piece's track; its children are 0 the next-piece trigger, 2 the edge and 4 the
        // coin.
        Transform track = car.path[0].transform.GetChild(0);
        Touch("OnTriggerEnter2D", track.GetChild(4));
        Say($"coins {PlayerPrefs.GetInt("Coins")}, label {scene.ui.coinTxt.text}");
        Touch("OnTriggerEnter2D", track.GetChild(0));
        foreach (GameObject piece in car.path)
        {
            Say($"{piece.name} laid {piece.activeSelf} at {piece.transform.position}");
        }
        Touch("OnTriggerExit2D", scene.starter.transform);
        Say($"the starter is now tagged {scene.starter.tag}");
        Touch("OnTriggerEnter2D", track.GetChild(2));
        // 25 frames, half a second, for the crash to play out before the check.
        Frames(25);
        Say($"game over shown {scene.ui.gameOverPanel.activeSelf}, can play {GlobalValue.canPlay}, car red {car.GetComponent<SpriteRenderer>().color.r:F2}, light {car.transform.GetChild(0).gameObject.activeSelf}");
    }

    static void Frames(int count)
    {
        // Time.time accumulates across calls, so later frames continue the same clock.
        for (int i = 0; i < count; i++) Engine.Frame(0.02f);
    }

    /// <summary>
    /// Logs the object first, so the output shows what was touched ahead of the game's own logs.
    /// </summary>
    static void Touch(string message, Transform other)
    {
        Say($"{message}: {other.gameObject.name} ({other.gameObject.tag})");
        scene.Touch(message, other);
    }

    static void Say(string text) => System.Console.WriteLine("* " + text);
}
