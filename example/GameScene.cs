// The game's scene built in code, as Unity would load it from the scene file, for the example
// and the tests. Blank sprites and clips stand for the art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The public fields are the handles that Program and the tests reach into, and the constructor
/// fills every one of them.
/// </summary>
public class GameScene
{
    public CarManager car;
    public CarSelectionManager selection;
    public ScrollSnapRect scroll;
    public UIManager ui;
    public FixedJoystick joystick;
    public GameObject mainCamera;
    public BGColorManagement background;
    public GameObject starter;
    public DisableParent bridge;

    public GameScene()
    {
        // Clears every root object left from an earlier GameScene, except those kept by
        // DontDestroyOnLoad, so each new scene (one per test, say) starts with only its own
        // objects.
        Engine.LoadScene();
        GameObject screen = Make("CarSelectionScreen", null, typeof(Image));
        // Each component's Awake runs inside Make, before the fields below are assigned, so
        // scripts see this wiring only from Start on, which the first Engine.Frame calls.
        selection = Make("CarSelectionManager", null, typeof(AudioSource), typeof(CarSelectionManager)).GetComponent<CarSelectionManager>();
        selection.buyClip = new AudioClip();
        selection.carselectClip = new AudioClip();
        selection.btnClick = new AudioClip { length = 0.2f };
        selection.coinTxt = Make("CoinText", screen.transform, typeof(Text)).GetComponent<Text>();
        selection.videoButton = Make("VideoButton", screen.transform);
        scroll = Make("CarPages", screen.transform, typeof(ScrollSnapRect)).GetComponent<ScrollSnapRect>();
        scroll.carRateTxt = Make("CarRateText", scroll.transform);

        // Cars "1" to "9" in page order: car i costs (i - 1) * 100 coins.
        GameObject container = Make("Cars", scroll.transform);
        // Child i - 1 of the container is car i, so a saved car index matches the child index;
        // speed is 3 + i * 0.5, from 3.5 for car 1 to 7.5 for car 9, and car 4 costs 300 at speed
        // 5.
        for (int i = 1; i <= 9; i++)
        {
            CarSelect c = Make(i.ToString(), container.transform, typeof(CarSelect)).GetComponent<CarSelect>();
            c.carValue = (i - 1) * 100;
            c.carSpeed = 3f + i * 0.5f;
        }
        // The same container goes to ui and car as well, so all three read the same nine cars.
        selection.container = container;

        ui = Make("UIManager", null, typeof(UIManager)).GetComponent<UIManager>();
        ui.carSelectionCanBG = screen.GetComponent<Image>();
        ui.container = container;
        ui.exclamation = Make("Exclamation", null);
        ui.gameOverPanel = Make("GameOver", null);
        // Hidden at start, so the game-over view shows only once something activates it.
        ui.gameOverPanel.SetActive(false);
        ui.coinTxt = Make("CoinText", null, typeof(Text)).GetComponent<Text>();

        // Listing RectTransform makes it the object's transform, so the cast below works; the
        // background is a 200 square centred on (150, 150), and with the overlay UI its world
        // point is its screen point.
        joystick = Make("Joystick", null, typeof(RectTransform), typeof(FixedJoystick)).GetComponent<FixedJoystick>();
        joystick.background = (RectTransform)joystick.transform;
        joystick.background.position = new Vector3(150, 150, 0);
        joystick.background.sizeDelta = new Vector2(200, 200);
        joystick.handle = (RectTransform)Make("Handle", joystick.transform, typeof(RectTransform)).transform;

        // Children: 0 the light, 1 the smoke, 2 the police light.
        GameObject player = Make("Car", null, typeof(SpriteRenderer), typeof(AudioSource), typeof(ParticleSystem), typeof(CarManager));
        player.tag = "Player";
        car = player.GetComponent<CarManager>();
        Make("Light", player.transform, typeof(Animator));
        car.smoke = Make("Smoke", player.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        Make("PoliceLight", player.transform, typeof(SpriteRenderer), typeof(Animator));
        // Nine blank sprites, one per car, indexed like the container's children.
        car.carSprite = Enumerable.Range(1, 9).Select(i => new Sprite()).ToArray();
        car.policeLightSprite = new Sprite { name = "police" };
        car.ambulanceLightSprite = new Sprite { name = "ambulance" };
        car.container = container;
        car.coinParticle = Make("CoinParticle", null, typeof(ParticleSystem));
        car.coinAudio = Make("CoinAudio", null, typeof(AudioSource)).GetComponent<AudioSource>();
        car.hitclip = new AudioClip();

        mainCamera = Make("Main Camera", null, typeof(Camera), typeof(CameraFollow));
        background = Make("Background", null, typeof(Image), typeof(BGColorManagement)).GetComponent<BGColorManagement>();
        background.colors = new[] { new Color(0.2f, 0.6f, 0.9f), new Color(0.9f, 0.5f, 0.3f) };

        // Road pieces 6.4 long: root (RoadParent) > track > 0 the next-piece trigger, 1 the
        // Destroyer, 2 the edge, 3 a speed breaker, 4 a coin. Only the first is laid at start.
        car.path = new GameObject[3];
        // Every piece is built alike; its parts are made in child order 0 to 4 and placed at a
        // local y within the track, so a piece laid at y 6.4 has its Destroyer at 12.8.
        for (int i = 0; i < car.path.Length; i++)
        {
            car.path[i] = Make("Road" + i, null, typeof(RoadParent));
            Transform track = Make("Track", car.path[i].transform, typeof(SpriteRenderer)).transform;
            Make("Next", track, "EndRoad", 3.2f, typeof(EdgeCollider2D));
            Make("Destroyer", track, "EndRoad", 6.4f, typeof(EdgeCollider2D));
            Make("Edge", track, "Road", 0f, typeof(EdgeCollider2D));
            Make("SpeedBreaker", track, "SpeedBreaker", 5f, typeof(EdgeCollider2D));
            // The coin gets a SpriteRenderer and a PolygonCollider2D because
            // RoadParent.OnResetRoad switches both back on.
            car.path[i].GetComponent<RoadParent>().coins = new[] { Make("Coin", track, "Coin", 2f, typeof(SpriteRenderer), typeof(PolygonCollider2D)) };
            car.path[i].SetActive(i == 0);
        }
        // A root object just below the first piece, tagged Starter; the tests expect its tag to
        // turn to Road once the selection screen has closed.
        starter = Make("Starter", null, "Starter", -1f, typeof(EdgeCollider2D));

        GameObject deck = Make("Bridge", null, typeof(SpriteRenderer), typeof(EdgeCollider2D), typeof(EdgeCollider2D));
        bridge = Make("BridgeExit", deck.transform, typeof(EdgeCollider2D), typeof(DisableParent)).GetComponent<DisableParent>();
        // BridgeTop starts with both colliders off; leaving through BridgeExit turns them on and
        // the deck's off, as the bridge test checks.
        bridge.enableCollider = Make("BridgeTop", null, typeof(EdgeCollider2D), typeof(EdgeCollider2D));
        bridge.enableCollider.GetComponents<EdgeCollider2D>().ToList().ForEach(edge => edge.enabled = false);

        Make("PremiumFeaturesManager", null, typeof(PremiumFeaturesManager));
        Make("GameManager", null, typeof(GameManager));
    }

    // The physics engine's report of the car meeting that object's collider.
    public void Touch(string message, Transform other) => car.gameObject.SendMessage(message, other.GetComponent<Collider2D>());

    /// <summary>
    /// The new object sits at the origin, and the parent setter keeps its world position, so it
    /// ends up at local zero under the parent.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Position is set after parenting, so y is local to the parent, not to the world.
    /// </summary>
    static GameObject Make(string name, Transform parent, string tag, float y, params Type[] components)
    {
        GameObject go = Make(name, parent, components);
        go.tag = tag;
        go.transform.localPosition = new Vector3(0, y, 0);
        return go;
    }
}
