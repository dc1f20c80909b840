/*
 * Drives the player car. On Start it loads the car index saved under CurrentCar to choose the
 * sprite, speed and roof light. Each frame it steers toward the joystick and moves forward while
 * GlobalValue.canPlay holds. Trigger contacts spawn or recycle road pieces and collect coins,
 * while Road triggers and SpeedBreaker collisions end the run through UIManager.OnGameOver.
 * ChangeCar reapplies the setup for a newly picked car.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;

public class CarManager : MonoBehaviour
{
    private bool isdown;

    private Vector3 dir;
    public ParticleSystem smoke;
    public float moveSpeed = 8f;
    public GameObject[] path;
    public Sprite[] carSprite;
    private Joystick joystick;
    private UIManager uim;
    private bool isGameOver;
    private Animator lightanim;
    private SpriteRenderer sr;
    private PolygonCollider2D pCol;
    public Sprite policeLightSprite = null;
    public Sprite ambulanceLightSprite = null;
    private GameObject policeLight;

    public GameObject container;

    public GameObject coinParticle;

    private AudioSource au;
    public AudioClip hitclip;

    public AudioSource coinAudio;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        uim = FindObjectOfType<UIManager>();
        joystick = FindObjectOfType<Joystick>();
        lightanim = transform.GetChild(0).GetComponent<Animator>();
        sr.sprite = carSprite[PlayerPrefs.GetInt("CurrentCar", 0)];
        // The same saved index selects the sprite in carSprite and the child of container, so both
        // must list cars in the same order; the speed comes from that child's CarSelect.
        moveSpeed = container.transform.GetChild(PlayerPrefs.GetInt("CurrentCar", 0)).GetComponent<CarSelect>().carSpeed;
        policeLight = transform.GetChild(2).gameObject;
        au = GetComponent<AudioSource>();

        // Index 5 shows the light child with ambulanceLightSprite at a raised offset, and index 8
        // shows it with policeLightSprite; any other car hides it.
        if(PlayerPrefs.GetInt("CurrentCar", 0) == 5)
        {
            policeLight.SetActive(true);
            policeLight.transform.localPosition = new Vector3(-0.042f, 0.103f, 0f);
            policeLight.GetComponent<SpriteRenderer>().sprite = ambulanceLightSprite;
            policeLight.GetComponent<Animator>().enabled = true;
        }else if(PlayerPrefs.GetInt("CurrentCar", 0) == 8)
        {
            policeLight.SetActive(true);
            policeLight.transform.localPosition = new Vector3(-0.042f, 0.0f, 0f);
            policeLight.GetComponent<SpriteRenderer>().sprite = policeLightSprite;
            policeLight.GetComponent<Animator>().enabled = true;
        }
        else
        {
            policeLight.SetActive(false);
        }
        // The collider is added after the sprite is set, so its shape follows the chosen car's
        // outline.
        gameObject.AddComponent<PolygonCollider2D>();
    }
    public void PlayBgClip()
    {
        if (GlobalValue.isSound)
        {
            au.volume = 0.4f;
            au.Play();
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Volumes are written only when they differ: the crash clip plays at 1, the engine clip at
        // 0.4, and turning sound off mutes both sources.
        if (GlobalValue.isSound)
        {
            if(au.clip == hitclip)
            {
                if(au.volume != 1)
                {
                    au.volume = 1;
                    coinAudio.volume = 1;
                }
            }
            else if (au.volume != 0.4f)
            {
                au.volume = 0.4f;
                coinAudio.volume = 1;
            }
        }
        else if (au.volume != 0f)
        {
            au.volume = 0f;
            coinAudio.volume = 0;
        }
        if(GlobalValue.canPlay && !isGameOver)
        {
            if (!lightanim.enabled)
            {
                lightanim.enabled = true;
            }
            // The joystick axes form a direction on the XY plane; a centered stick gives zero and
            // leaves the heading unchanged.
            Vector3 dir = Vector3.right * joystick.Horizontal + Vector3.up * joystick.Vertical;
            if (dir != Vector3.zero)
            {
                // LookRotation with forward as the view axis turns the car's up axis toward dir,
                // eased by five times the frame time, so a turn spreads over several frames.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(Vector3.forward, dir), 5 * Time.deltaTime);
                if (!smoke.isPlaying)
                {
                    smoke.Play();
                }
            }
            // The car moves along its own up axis every frame, even without input, so it always
            // keeps driving where it faces.
            transform.Translate(Vector3.up * moveSpeed * Time.deltaTime);
        }
        else if (lightanim.enabled)
        {
            lightanim.enabled = false;
        }
        if (isGameOver)
        {
            sr.color = Color.Lerp(sr.color, Color.black, 5f * Time.deltaTime);
            if (lightanim.gameObject.activeSelf)
            {
                lightanim.gameObject.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if(other.gameObject.tag == "EndRoad")
        {
            // A Destroyer marker hands the reset to the RoadParent two levels up. Any other
            // EndRoad marker activates a random piece from path, re-rolled until it differs from
            // the current piece, and places it 6.4 units above the marker's parent, so path needs
            // at least one other entry.
            if (other.gameObject.name == "Destroyer")
            {
                other.transform.parent.parent.GetComponent<RoadParent>().OnResetRoad();
            }
            else
            {
                GameObject go = path[Random.Range(0, path.Length)];
                while (go == other.transform.parent.parent.gameObject)
                {
                    go = path[Random.Range(0, path.Length)];
                }
                go.SetActive(true);
                go.transform.position = other.transform.parent.position + new Vector3(0, 6.4f, 0);
            }
            
        }

        // Touching a Road-tagged collider ends the run, and isGameOver then stops steering and
        // starts the fade to black in Update.
        if (other.gameObject.tag == "Road")
        {
            au.clip = hitclip;
            au.loop = false;
            au.Play();
            uim.OnGameOver();
            isGameOver = true;
            GetComponent<ParticleSystem>().Play();
        }

        if (other.gameObject.tag == "Coin")
        {
            if (GlobalValue.isVibrate)
            {
                Vibration.Vibrate(10);
            }
            if (GlobalValue.isSound)
            {
                coinAudio.Play();
            }
            uim.CollectCoin();
            // The coin is hidden and its collider disabled rather than destroyed, and the single
            // coinParticle is moved onto it before playing.
            other.GetComponent<SpriteRenderer>().enabled = false;
            other.GetComponent<PolygonCollider2D>().enabled = false;
            coinParticle.transform.position = other.transform.position;
            coinParticle.GetComponent<ParticleSystem>().Play();
        }
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "SpeedBreaker")
        {
            au.clip = hitclip;
            au.loop = false;
            au.Play();
            GetComponent<ParticleSystem>().Play();
            isGameOver = true;
            uim.OnGameOver();
        }
    }

    public void ChangeCar(int index)
    {
        GetComponent<SpriteRenderer>().sprite = carSprite[index];
        PlayerPrefs.SetInt("CurrentCar", index);
        // The old collider is swapped for a new one so the shape matches the new sprite.
        Destroy(GetComponent<PolygonCollider2D>());
        gameObject.AddComponent<PolygonCollider2D>();
        moveSpeed = container.transform.GetChild(index).GetComponent<CarSelect>().carSpeed;

        if (PlayerPrefs.GetInt("CurrentCar", 0) == 5)
        {
            policeLight.SetActive(true);
            policeLight.transform.localPosition = new Vector3(-0.042f, 0.103f, 0f);
            policeLight.GetComponent<SpriteRenderer>().sprite = ambulanceLightSprite;
            policeLight.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("CurrentCar", 0) == 8)
        {
            policeLight.SetActive(true);
            policeLight.transform.localPosition = new Vector3(-0.042f, 0.0f, 0f);
            policeLight.GetComponent<SpriteRenderer>().sprite = policeLightSprite;
            policeLight.GetComponent<Animator>().enabled = true;
        }
        else
        {
            policeLight.SetActive(false);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        // Starter pieces turn into Road once the car leaves them during play, so driving back onto
        // the start area counts as a crash; while the car selection panel is shown they stay
        // harmless.
        if (!uim.carSelectionCanBG.gameObject.activeSelf)
        {
            if (other.gameObject.tag == "Starter")
            {
                other.gameObject.tag = "Road";
            }
        }
    }
}
