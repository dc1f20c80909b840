// The game's scene built in code, as Unity would load it from the scene file; the example and
// the tests share it. Blank sprites and clips stand for the art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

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

    // A new scene: what an earlier one left goes, but for DontDestroyOnLoad objects.
    public GameScene()
    {
        Engine.LoadScene();
        GameObject screen = Make("CarSelectionScreen", null, typeof(Image));
        selection = Make("CarSelectionManager", null, typeof(AudioSource), typeof(CarSelectionManager)).GetComponent<CarSelectionManager>();
        selection.buyClip = new AudioClip { name = "buy", length = 0.5f };
        selection.carselectClip = new AudioClip { name = "select", length = 0.5f };
        selection.btnClick = new AudioClip { name = "click", length = 0.2f };
        selection.coinTxt = Make("CoinText", screen.transform, typeof(Text)).GetComponent<Text>();
        selection.videoButton = Make("VideoButton", screen.transform);
        scroll = Make("CarPages", screen.transform, typeof(ScrollSnapRect)).GetComponent<ScrollSnapRect>();
        scroll.carRateTxt = Make("CarRateText", scroll.transform);

        // Cars "1" to "9" in page order: car i costs (i - 1) * 100 coins.
        GameObject container = Make("Cars", scroll.transform);
        for (int i = 1; i <= 9; i++)
        {
            CarSelect c = Make(i.ToString(), container.transform, typeof(CarSelect)).GetComponent<CarSelect>();
            c.carValue = (i - 1) * 100;
            c.carSpeed = 3f + i * 0.5f;
        }
        selection.container = container;

        ui = Make("UIManager", null, typeof(UIManager)).GetComponent<UIManager>();
        ui.carSelectionCanBG = screen.GetComponent<Image>();
        ui.container = container;
        ui.exclamation = Make("Exclamation", null);
        ui.gameOverPanel = Make("GameOver", null);
        ui.gameOverPanel.SetActive(false);
        ui.coinTxt = Make("CoinText", null, typeof(Text)).GetComponent<Text>();

        // The joystick's background is 200 points wide at screen point (150, 150).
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
        car.carSprite = Enumerable.Range(1, 9).Select(i => new Sprite { name = "car" + i }).ToArray();
        car.policeLightSprite = new Sprite { name = "police" };
        car.ambulanceLightSprite = new Sprite { name = "ambulance" };
        car.container = container;
        car.coinParticle = Make("CoinParticle", null, typeof(ParticleSystem));
        car.coinAudio = Make("CoinAudio", null, typeof(AudioSource)).GetComponent<AudioSource>();
        car.hitclip = new AudioClip { name = "hit", length = 1f };

        mainCamera = Make("Main Camera", null, typeof(Camera), typeof(CameraFollow));
        background = Make("Background", null, typeof(Image), typeof(BGColorManagement)).GetComponent<BGColorManagement>();
        background.colors = new[] { new Color(0.2f, 0.6f, 0.9f), new Color(0.9f, 0.5f, 0.3f), new Color(0.4f, 0.8f, 0.4f) };

        // Road pieces 6.4 long: root (RoadParent) > track > 0 the next-piece trigger, 1 the
        // Destroyer, 2 the edge, 3 a speed breaker, 4 a coin. Only the first is laid at start.
        car.path = new GameObject[3];
        for (int i = 0; i < car.path.Length; i++)
        {
            GameObject root = Make("Road" + i, null, typeof(RoadParent));
            Transform track = Make("Track", root.transform, typeof(SpriteRenderer)).transform;
            Place(Make("Next", track, typeof(EdgeCollider2D)), "EndRoad", 0f, 3.2f);
            Place(Make("Destroyer", track, typeof(EdgeCollider2D)), "EndRoad", 0f, 6.4f);
            Place(Make("Edge", track, typeof(EdgeCollider2D)), "Road", 1.5f, 0f);
            Place(Make("SpeedBreaker", track, typeof(EdgeCollider2D)), "SpeedBreaker", 0f, 5f);
            GameObject coin = Place(Make("Coin", track, typeof(SpriteRenderer), typeof(PolygonCollider2D)), "Coin", 0f, 2f);
            root.GetComponent<RoadParent>().coins = new[] { coin };
            root.SetActive(i == 0);
            car.path[i] = root;
        }
        starter = Place(Make("Starter", null, typeof(EdgeCollider2D)), "Starter", 0f, -1f);

        // A bridge: leaving its exit trigger turns the deck's colliders off and the top's on.
        GameObject deck = Make("Bridge", null, typeof(SpriteRenderer), typeof(EdgeCollider2D), typeof(EdgeCollider2D));
        bridge = Make("BridgeExit", deck.transform, typeof(EdgeCollider2D), typeof(DisableParent)).GetComponent<DisableParent>();
        bridge.enableCollider = Make("BridgeTop", null, typeof(EdgeCollider2D), typeof(EdgeCollider2D));
        foreach (EdgeCollider2D edge in bridge.enableCollider.GetComponents<EdgeCollider2D>())
        {
            edge.enabled = false;
        }

        Make("PremiumFeaturesManager", null, typeof(PremiumFeaturesManager));
        Make("GameManager", null, typeof(GameManager));
    }

    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.parent = parent;
        return go;
    }

    static GameObject Place(GameObject go, string tag, float x, float y)
    {
        go.tag = tag;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }
}
