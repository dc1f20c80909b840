/*
 * Runs the car-selection screen. It keeps a coin label matched to the "Coins" PlayerPrefs value,
 * plays UI sounds only while GlobalValue.isSound is set, and handles the select, back,
 * rewarded-video and random-unlock buttons. Each car is a child of container, and its child index
 * must equal the ScrollSnapRect page index, which is also passed to CarManager.ChangeCar. When an
 * action is refused, for lack of coins or connection, the video button gets a punch-scale to draw
 * the player to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSelectionManager : MonoBehaviour
{

    public GameObject container;
    public ScrollSnapRect scrollsnap;
    public Text coinTxt;
    public GameObject videoButton;

    public CarManager carMan;
    AudioSource au;
    public AudioClip buyClip;
    public AudioClip carselectClip;
    public AudioClip btnClick;

    /// <summary>
    /// Rebuilt on each random-unlock press with the child indices of cars whose isOpen is false.
    /// </summary>
    public List<int> unlockCars;

    private void Start()
    {
        carMan = FindObjectOfType<CarManager>();
        scrollsnap = FindObjectOfType<ScrollSnapRect>();


        au = GetComponent<AudioSource>();
        // Volume is set only once here, so later changes to isSound take effect through the checks
        // in the play methods.
        if (GlobalValue.isSound)
        {
            au.volume = 1.0f;

        }
        else{
            au.volume = 0.0f;
        }
    }

    private void Update()
    {

        // The label is compared every frame, so coin changes made anywhere show within one frame
        // without resetting unchanged text.
        if (coinTxt.text != PlayerPrefs.GetInt("Coins").ToString())
        {
            coinTxt.text = PlayerPrefs.GetInt("Coins").ToString();
        }
    }


    public void PlayBuyClip()
    {
        if (GlobalValue.isSound)
        {
            au.clip = buyClip;
            au.Play();
        }
    }

    public void PlayCarSelectClip()
    {
        if (GlobalValue.isSound)
        {
            au.clip = carselectClip;
            au.Play();
        }
    }

    public void PlayClickClip()
    {
        if (GlobalValue.isSound)
        {
            au.clip = btnClick;
            au.Play();
        }
    }

    public void OnSelectBtn(){
        // Looked up again in case Start has not run yet or the reference was lost.
        if(scrollsnap == null){
            scrollsnap= FindObjectOfType<ScrollSnapRect>();
        }
        // The current page index is used as the child index, and the CarSelect on that child
        // decides whether the car may be chosen.
        if (container.transform.GetChild(scrollsnap._currentPage).GetComponent<CarSelect>().CanOpenCar())
        {
            Debug.Log("car is opened");
            FindObjectOfType<CarManager>().ChangeCar(scrollsnap._currentPage);
            scrollsnap.carRateTxt.SetActive(false);
            FindObjectOfType<UIManager>().isCarSelection = false;
            StartCoroutine(WaitCo());

        }
        else{
            Debug.Log("not enough coin");
            iTween.PunchScale(videoButton, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        }
    }

    public void OnBackBtn()
    {
        PlayClickClip();
        FindObjectOfType<UIManager>().isCarSelection = false;
        Debug.Log("OnBackBtn");
        StartCoroutine(WaitCo());
    }

    IEnumerator WaitCo()
    {
        yield return new WaitForSeconds(btnClick.length);
    }

    public void OnVideoBtn()
    {
        PlayClickClip();
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            iTween.PunchScale(videoButton, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
            Debug.Log("Check internet connection!");
        }
        else
        {
            Debug.Log("OnVideoBtn");
            AdmobController.instance.ShowRewardBasedVideo();
        }
        PlayClickClip();
    }

    public void OnUnlockRandomBtn()
    {
        PlayBuyClip();
        Debug.Log("OnUnlockRandomBtn");

        int coin = PlayerPrefs.GetInt("Coins");
        // A random unlock costs 500 coins; for example, 730 coins leaves 230 after the unlock.
        if (coin >= 500)
        {
            Debug.Log("Koi pan ek Random car open thai");
            unlockCars = new List<int>();

            for (int i = 0; i < container.transform.childCount; i++)
            {
                if (!container.transform.GetChild(i).GetComponent<CarSelect>().isOpen)
                {
                    unlockCars.Add(i);
                }
            }

            // Returning here before the deduction means no coins are taken when every car is
            // already open, though the buy clip has already played.
            if (unlockCars.Count == 0)
            {
                return;
            }

            PlayerPrefs.SetInt("Coins", coin - 500);
            // The int overload of Random.Range excludes its maximum, so the pick is one of
            // unlockCars[0..Count-1].
            container.transform.GetChild(unlockCars[Random.Range(0, unlockCars.Count)]).GetComponent<CarSelect>().UnlockRandom();
        }
        else
        {
            iTween.PunchScale(videoButton, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.8f));
        }

    }


}
