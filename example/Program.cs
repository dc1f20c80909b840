// The start: does Unity's part for one session of the game. It builds the scene, runs frames at
// 50 a second and delivers the player's touches, button presses and collisions as Unity would,
// printing what the game did after each step.
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
    static GameScene scene;

    public static void Main()
    {
        PlayerPrefs.SetInt("Coins", 150);
        scene = new GameScene();
        Frames(1);
        Say($"selection screen shown: {scene.ui.carSelectionCanBG.gameObject.activeSelf}, coins {scene.selection.coinTxt.text}, exclamation shown: {scene.ui.exclamation.activeSelf}");

        Say("swipe to car 4 (300 coins) and press select");
        scene.scroll._currentPage = 3;
        scene.selection.OnSelectBtn();
        Say($"coins {PlayerPrefs.GetInt("Coins")}, car 4 open: {PlayerPrefs.GetString("4", "close")}");

        Say("swipe back to car 1 (owned) and press select");
        scene.scroll._currentPage = 0;
        scene.selection.OnSelectBtn();
        Frames(1);
        Say($"current car {PlayerPrefs.GetInt("CurrentCar")}, speed {scene.car.moveSpeed}, selection screen shown: {scene.ui.carSelectionCanBG.gameObject.activeSelf}");

        scene.ui.OnPlayBtn();
        Say($"play pressed: can play {GlobalValue.canPlay}, driving sound playing: {scene.car.GetComponent<AudioSource>().isPlaying}");

        scene.joystick.OnPointerDown(new PointerEventData { position = new Vector2(150, 250) });
        Frames(50);
        Say($"joystick pushed up, 1 s: car at {scene.car.transform.position}, camera at {scene.mainCamera.transform.position}");
        scene.joystick.OnDrag(new PointerEventData { position = new Vector2(300, 200) });
        Frames(50);
        Say($"joystick dragged right, 1 s: input ({scene.joystick.Horizontal:F2}, {scene.joystick.Vertical:F2}), heading {scene.car.transform.rotation.eulerAngles.z:F0} deg, smoke: {scene.car.smoke.isPlaying}, car at {scene.car.transform.position}, camera at {scene.mainCamera.transform.position}");
        scene.joystick.OnPointerUp(new PointerEventData());

        Transform track = scene.car.path[0].transform.GetChild(0);
        Touch("OnTriggerEnter2D", track.GetChild(4).GetComponent<PolygonCollider2D>());
        Say($"coin picked up: coins {PlayerPrefs.GetInt("Coins")}, label {scene.ui.coinTxt.text}, coin shown: {track.GetChild(4).GetComponent<SpriteRenderer>().enabled}");

        Touch("OnTriggerEnter2D", track.GetChild(0).GetComponent<EdgeCollider2D>());
        foreach (GameObject piece in scene.car.path)
        {
            Say($"{piece.name}: laid {piece.activeSelf}, at {piece.transform.position}");
        }

        Touch("OnTriggerExit2D", scene.starter.GetComponent<EdgeCollider2D>());
        Say($"starter left: its tag is now {scene.starter.tag}");

        Touch("OnTriggerEnter2D", track.GetChild(2).GetComponent<EdgeCollider2D>());
        Frames(25);
        Say($"crash: game over shown: {scene.ui.gameOverPanel.activeSelf}, can play {GlobalValue.canPlay}, car colour {scene.car.GetComponent<SpriteRenderer>().color}, light on: {scene.car.transform.GetChild(0).gameObject.activeSelf}");
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(0.02f);
        }
    }

    // A collision between the car and a collider, as the physics engine reports it.
    static void Touch(string message, Collider2D other)
    {
        Say($"the car: {message} {other.gameObject.name} ({other.gameObject.tag})");
        scene.car.gameObject.SendMessage(message, other);
    }

    static void Say(string text)
    {
        System.Console.WriteLine("* " + text);
    }
}
